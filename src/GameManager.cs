/*
 * Keeps the game's state, and whether an action is under way, in static fields that any code can
 * read. SetGameState runs a state's entry work as it sets it, and Update, polled each frame, lets
 * the AI act.
 */
using UnityEngine;

public enum GameState
{
    MainMenu, CreateMap, StartNextEmperorCombatTurn, PlayerEmperorCombatTurn, AIEmperorCombatTurn
}

public enum WaitingState
{
    WaitingOnAction, DoneWithAction
}

public class GameManager : MonoBehaviour
{
    public static GameState gameState;
    public static WaitingState waitingState;

    void Awake ()
    {
        gameState = GameState.MainMenu;
        waitingState = WaitingState.DoneWithAction;
    }

    void Update ()
    {
        // The AI acts once its last action has finished
        if (gameState == GameState.AIEmperorCombatTurn && waitingState != WaitingState.WaitingOnAction)
        {
            CombatManager.AIEmperorTurn();
        }
    }

    public static void SetGameState (GameState newState)
    {
        // The state is set before the entry work so that code it calls sees the new state, and
        // nothing afterwards overwrites a state that code sets in turn.
        gameState = newState;

        if (newState == GameState.CreateMap)
        {
            GridManager.CreateMap();
            MusicManager.SetMusic(MusicClipName.CombatOpening);
            // CreateMap passes straight on, so one call builds the map and begins the first turn.
            SetGameState(GameState.StartNextEmperorCombatTurn);
        }
        else if (newState == GameState.StartNextEmperorCombatTurn)
        {
            CombatManager.StartNextEmperorTurn();
        }
    }
    public static void SetWaitingState (WaitingState newState)
    {
        waitingState = newState;
    }
}
