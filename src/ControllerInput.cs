/*
 * Declares the game's input actions as fields in two maps, Input and Camera, built when a
 * ControllerInput is created, so other code can subscribe to their events. The strings given to
 * AddAction are the names that identify the actions once a map is enabled.
 */
using UnityEngine.InputSystem;

// The game's input actions, as Unity's Input System generates them from the action asset
public class ControllerInput
{
    public InputActions Input = new InputActions();
    public CameraActions Camera = new CameraActions();

    public class InputActions : InputActionMap
    {
        public InputAction StartGame, TriggerAction, EndTurn, MoveUp, MoveDown, MoveLeft, MoveRight, CameraMove, ZoomToTile;

        public InputActions ()
        {
            StartGame = AddAction("StartGame");
            TriggerAction = AddAction("TriggerAction");
            EndTurn = AddAction("EndTurn");
            MoveUp = AddAction("MoveUp");
            MoveDown = AddAction("MoveDown");
            MoveLeft = AddAction("MoveLeft");
            MoveRight = AddAction("MoveRight");
            CameraMove = AddAction("CameraMove");
            ZoomToTile = AddAction("ZoomToTile");
        }
    }

    /// <summary>
    /// These names differ from Input's because Enable registers actions by name across maps, so a
    /// shared name would let one map's action replace the other's.
    /// </summary>
    public class CameraActions : InputActionMap
    {
        public InputAction Zoom, ZoomIn, ZoomOut, Drag;

        public CameraActions ()
        {
            Zoom = AddAction("Zoom");
            ZoomIn = AddAction("ZoomIn");
            ZoomOut = AddAction("ZoomOut");
            // The mouse's right button
            Drag = AddAction("Drag");
        }
    }
}
