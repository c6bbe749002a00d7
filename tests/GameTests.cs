/*
 * Plays the game headless under xUnit. The constructor sends console output to a writer, resets
 * statics that another test may have left set, and rebuilds the scene. Play feeds its lines to
 * Engine.Run and returns only what was printed meanwhile. Tests then read game state directly or
 * match the printed text, some changing a unit's stats between plays to set up a case.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's statics are shared: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test types its input on the start's scene and reads what the game prints
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own writer and a fresh
    /// scene.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests ()
    {
        Console.SetOut(output);
        CombatManager.selectedUnit = null;
        CameraMovement.isDragging = false;
        Scene.Create();
    }

    string Play (params string[] lines)
    {
        output.GetStringBuilder().Clear();
        // Run adds one frame before the lines and 60 after each line, so Play("a", "b") runs 121
        // frames. The reader's null at the end stops the loop.
        Engine.Run(new StringReader(string.Concat(lines.Select(line => line + "\n"))));
        return output.ToString();
    }

    static string[] Repeat (string line, int times) => Enumerable.Repeat(line, times).ToArray();

    /// <summary>
    /// The tile must hold a unit; an empty tile throws NullReferenceException.
    /// </summary>
    static Unit UnitAt (int x, int y) => GridManager.GetTileAt(new Vector2(x, y)).unitOnTile.unit;

    // The player's units stand at (5, 3) to (5, 7), the cursor starts at (7, 5)
    static string[] EndPlayersTurn () => new[] { "StartGame", "MoveLeft", "MoveLeft", "MoveDown", "MoveDown" }
        .Concat(Enumerable.Repeat(new[] { "TriggerAction", "EndTurn", "MoveUp" }, 5).SelectMany(lines => lines)).ToArray();

    [Fact]
    public void StartGameStartsTheBattleAndTheMusicsOpeningThenItsLoop ()
    {
        string said = Play("StartGame");

        Assert.Equal(GameState.PlayerEmperorCombatTurn, GameManager.gameState);
        Assert.Equal("Player", CombatManager.currentTurnEmperor.emperorName);
        Assert.Matches(@"Sound: CombatOpening\n(.*\n)*Sound: CombatLoop", said);
    }

    [Fact]
    public void TheCursorStaysInTheMainMenuAndStopsAtTheMapsEdge ()
    {
        Play("MoveRight", "ZoomToTile");
        Assert.Equal(0, Camera.main.transform.position.x);

        Play(new[] { "StartGame" }.Concat(Repeat("MoveRight", 9)).Append("ZoomToTile").ToArray());
        // From x 7, nine steps right would reach 16, but the cursor stops at 14, the last of the
        // 15 columns.
        Assert.Equal(14, Camera.main.transform.position.x);
    }

    [Fact]
    public void TriggerActionOnYourUnitSelectsItAndShowsItsDetails ()
    {
        // Two steps left from the cursor's start at (7, 5) reach the Priest at (5, 5).
        string said = Play("StartGame", "MoveLeft", "MoveLeft", "TriggerAction");

        Assert.Equal("Priest", CombatManager.selectedUnit.unitType);
        Assert.Contains("(Priest) of Player: health 1/1, attack 1, defense 1, moves 1, attacks 1, ammo 0", said);
    }

    [Fact]
    public void TriggerActionNextToTheSelectedUnitMovesItWhileItHasMovesLeft ()
    {
        // The Priest starts with one move and steps to (6, 5). The later press at (7, 5) is again
        // one step away but must not move it.
        Play("StartGame", "MoveLeft", "MoveLeft", "TriggerAction", "MoveRight", "TriggerAction", "MoveRight", "TriggerAction");

        Assert.Equal("Priest", UnitAt(6, 5).unitType);
        Assert.True(GridManager.GetTileAt(new Vector2(5, 5)).unitOnTile == null);
        Assert.True(GridManager.GetTileAt(new Vector2(7, 5)).unitOnTile == null);
    }

    [Fact]
    public void TriggerActionOnAnEnemyInRangeShootsItAndUsesUpTheShootersTurn ()
    {
        // Left twice and down twice reach the Archer at (5, 3). Four steps right is the Dummy at
        // (9, 3), four steps away, and one shot leaves 4 ammo.
        string said = Play(new[] { "StartGame", "MoveLeft", "MoveLeft", "MoveDown", "MoveDown", "TriggerAction" }
            .Concat(Repeat("MoveRight", 4)).Append("TriggerAction").ToArray());

        Assert.Matches(@"\(Archer\) (hit|missed) \w+ \(Dummy\)", said);
        Unit archer = UnitAt(5, 3);
        Assert.Equal(4, archer.currentAmmo);
        Assert.True(archer.combatTurnDone);
        Assert.Null(CombatManager.selectedUnit);
    }

    [Fact]
    public void AHitDealsOneUpToAThirdOfTheAttack ()
    {
        Play("StartGame");
        Unit mercenary = UnitAt(5, 4);
        Unit dummy = UnitAt(9, 3);
        dummy.defense = 0;
        output.GetStringBuilder().Clear();
        for (int i = 0; i < 100; i++)
        {
            mercenary.Attack(dummy);
        }

        Assert.Contains(" for 2 damage", output.ToString());
        Assert.DoesNotContain(" for 3 damage", output.ToString());
    }

    [Fact]
    public void NoSecondAttackNorEndTurnWhileAnAttackIsUnderWay ()
    {
        // The Thief walks next to the Wizard at (9, 7), then it is clicked twice and EndTurn pressed while the attack's sound still plays
        Play("StartGame", "MoveLeft", "MoveLeft", "MoveUp", "MoveUp", "TriggerAction", "MoveRight", "TriggerAction", "MoveRight", "TriggerAction", "MoveRight", "TriggerAction");
        // No frame passes between these clicks, and Engine.Type raises EndTurn before running its
        // frames. So a sound started by the first attack still reports isPlaying, which
        // AudioSource here does only in its start frame.
        Unit thief = UnitAt(8, 7);
        UnitAt(9, 7).unitMono.ClickedOnUnit();
        UnitAt(9, 7).unitMono.ClickedOnUnit();
        Engine.Type("EndTurn");

        Assert.Equal(2, thief.currentAttacksPerTurn);
        Assert.Same(thief, CombatManager.selectedUnit);
    }

    [Fact]
    public void NoShotOutOfAmmoOrOutOfRange ()
    {
        Play("StartGame");
        Unit archer = UnitAt(5, 3);
        archer.currentAmmo = 0;
        string said = Play(new[] { "MoveLeft", "MoveLeft", "MoveDown", "MoveDown", "TriggerAction" }
            .Concat(Repeat("MoveRight", 4)).Append("TriggerAction").ToArray());
        archer.currentAmmo = 1;
        archer.range = 4;
        // The cursor moves from (9, 3) to (9, 4), which is five steps from the Archer at (5, 3),
        // one beyond the range of 4 just set.
        said += Play("MoveUp", "TriggerAction");

        Assert.DoesNotContain("ranged", said);
        Assert.Equal(1, archer.currentAttacksPerTurn);
    }

    [Fact]
    public void AUnitWhoseHealthReachesZeroDiesAndFreesItsTile ()
    {
        Play("StartGame");
        Unit dummy = UnitAt(9, 3);
        dummy.currentHealth = 1;
        dummy.unitMono.TakeDamage(1);
        // An empty line raises no action but still runs frames, so the death can play out.
        string said = Play("");

        Assert.Contains("(Dummy) has died", said);
        Assert.DoesNotContain(dummy, CombatManager.unitList[1]);
        Assert.True(GridManager.GetTileAt(new Vector2(9, 3)).unitOnTile == null);
    }

    [Fact]
    public void EndTurnOnEachOfYourUnitsPassesTheTurnOn ()
    {
        string said = Play(EndPlayersTurn());

        Assert.Contains("Starting turn 1: AI", said);
    }

    [Fact]
    public void TheAIsUnitsStepTowardYoursAndAttackThenTheTurnComesBack ()
    {
        string said = Play(EndPlayersTurn().Concat(Repeat("", 5)).ToArray());
        string aiTurn = said.Substring(said.IndexOf("Starting turn 1: AI"));

        Assert.Equal("Player", CombatManager.currentTurnEmperor.emperorName);
        Assert.Equal(3, CombatManager.turnCounter);
        Assert.Contains(CombatManager.unitList[1], unit => unit.currentTile.position.x < 9);
        Assert.Matches(@"\((Dummy|Ninja|Samurai|Spearman|Wizard)\) (hit|missed) ", aiTurn);
    }

    [Fact]
    public void AnEmperorWithNoUnitsLeftIsSkipped ()
    {
        Play("StartGame");
        CombatManager.unitList[1].Clear();
        string said = Play(EndPlayersTurn());

        Assert.Contains("AI has no units left", said);
        Assert.Equal("Player", CombatManager.currentTurnEmperor.emperorName);
        Assert.Equal(3, CombatManager.turnCounter);
    }

    [Fact]
    public void TheCameraMovesAndZoomsKeptOnTheMap ()
    {
        // Sizes are 720 / (2 * 32 * zoom), so 11.25 is zoom 1 and 5.625 is zoom 2. The second
        // ZoomOut stays at 11.25 because zoom is clamped at 1. CameraMove 0 0 releases the held
        // move.
        Play("StartGame", "ZoomOut", "CameraMove 1 1", "CameraMove 0 0", "ZoomOut");
        Assert.Equal((15f, 11f), (Camera.main.transform.position.x, Camera.main.transform.position.y));
        Assert.Equal(11.25f, Camera.main.orthographicSize);

        // From zoom 1, Zoom 1 and ZoomIn give zoom 3, size 3.75, while Zoom 0 only releases.
        Play("Zoom 1", "Zoom 0", "ZoomIn");
        Assert.Equal(3.75f, Camera.main.orthographicSize);
        Play("Zoom -1");
        Assert.Equal(5.625f, Camera.main.orthographicSize);

        Play("ZoomToTile");
        Assert.Equal((7f, 5f, -10f), (Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z));
    }

    [Fact]
    public void DraggingWithTheMouseMovesTheCameraUntilLetGo ()
    {
        Play("StartGame", "Mouse 640 360", "Drag 1", "Mouse 320 360", "Drag 0");
        // From the screen's centre (640, 360), moving the mouse to 320 covers a quarter of the
        // 1280-pixel width, or 0.25 in viewport units. Scaled by 3 and the size 5.625, this moves
        // the camera right by about 4.22.
        Assert.Equal((7f + 0.25f * 3 * 5.625f, 5f, -10f), (Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z));

        // Once Drag 0 has let go, moving the mouse leaves the camera where it is.
        Play("Mouse 0 0");
        Assert.Equal(7f + 0.25f * 3 * 5.625f, Camera.main.transform.position.x);
    }
}
