/*
 * Maps gamepad and keyboard input actions to game calls and keeps a cursor on the grid. Awake
 * builds the generated input class, wires each action to a handler and enables both action maps.
 * The cursor is a grid coordinate that the direction handlers shift by one tile, moving the
 * highlight only when the new tile exists. TriggerAction then activates the tile under the cursor.
 * The camera stick value is stored when performed, cleared when canceled, and applied every frame
 * by Update.
 */
using UnityEngine;
using UnityEngine.InputSystem;
public class ControllerControls : MonoBehaviour
{
    /// <summary>
    /// Scales the stick before CameraMovement multiplies again by moveSpeed and orthographic size.
    /// For example, full tilt at size 5 gives 0.008 × 3 × 5 = 0.12 units per frame.
    /// </summary>
    float cameraMoveSpeed = 0.008f;


    private ControllerInput controls;

    /// <summary>
    /// Grid coordinate of the highlighted tile; it stays at the origin until StartGame moves it.
    /// </summary>
    private Vector2 currentLocation = Vector2.zero;

    private Vector2 cameraMovement = Vector2.zero;

    private void Awake ()
    {
        controls = new ControllerInput();

        controls.Input.StartGame.performed += action => StartGame();
        controls.Input.TriggerAction.performed += action => TriggerAction();
        controls.Input.EndTurn.performed += action => EndTurn();
        controls.Input.MoveUp.performed += action => MoveUp();
        controls.Input.MoveDown.performed += action => MoveDown();
        controls.Input.MoveLeft.performed += action => MoveLeft();
        controls.Input.MoveRight.performed += action => MoveRight();
        // Stored so Update can apply it every frame, and reset to zero by the canceled handler
        // when the stick is released.
        controls.Input.CameraMove.performed += action => cameraMovement = action.ReadValue<Vector2>();
        controls.Input.CameraMove.canceled += action => cameraMovement = Vector2.zero;
        controls.Input.ZoomToTile.performed += action => ZoomToTile();
        controls.Camera.Zoom.performed += action => CheckZoom(action.ReadValue<float>());
        controls.Camera.ZoomIn.performed += action => CameraMovement.ZoomIn();
        controls.Camera.ZoomOut.performed += action => CameraMovement.ZoomOut();
        controls.Camera.Drag.started += action => CameraMovement.Clicked();
        controls.Camera.Drag.canceled += action => CameraMovement.StoppedClicking();

        controls.Input.Enable();
        controls.Camera.Enable();
    }

    private void Update ()
    {
        MoveCamera();
    }
    private void TriggerAction ()
    {
        GridManager.GetTileAt(currentLocation).TriggerTile();
    }
    private void EndTurn ()
    {
        // Ends the selected unit's turn only when no attack or damage sound is still pending.
        if (CombatManager.selectedUnit != null && GameManager.waitingState != WaitingState.WaitingOnAction)
        {
            CombatManager.selectedUnit.unitMono.CombatTurnOver();
        }
    }
    private void MoveUp ()
    {
        // Direction input is ignored on the main menu.
        if (GameManager.gameState != GameState.MainMenu)
        {
            Vector2 newLocation = new Vector2(currentLocation.x, currentLocation.y + 1);

            MoveLocation(newLocation);
        }
    }
    private void MoveDown ()
    {
        if (GameManager.gameState != GameState.MainMenu)
        {
            Vector2 newLocation = new Vector2(currentLocation.x, currentLocation.y - 1);

            MoveLocation(newLocation);
        }
    }
    private void MoveLeft ()
    {
        if (GameManager.gameState != GameState.MainMenu)
        {
            Vector2 newLocation = new Vector2(currentLocation.x - 1, currentLocation.y);

            MoveLocation(newLocation);
        }
    }
    private void MoveRight ()
    {
        if (GameManager.gameState != GameState.MainMenu)
        {
            Vector2 newLocation = new Vector2(currentLocation.x + 1, currentLocation.y);

            MoveLocation(newLocation);
        }
    }

    private void MoveLocation (Vector2 newLocation)
    {
        // Is tile in bounds?
        if (GridManager.GetTileAt(newLocation) != null)
        {
            // The old highlight is cleared before the new one is set, and the cursor only moves
            // when the target tile exists.
            GridManager.GetTileAt(currentLocation).UnHighlightTile();

            GridManager.GetTileAt(newLocation).HighlightTile();

            currentLocation = newLocation;
        }
    }

    private void StartGame ()
    {
        if (GameManager.gameState == GameState.MainMenu)
        {
            MainMenu.HideMainMenu();
            DebugStuff.StartGame();
            // Puts the cursor on a fixed starting tile once the game begins.
            currentLocation = new Vector2(7, 5);
            GridManager.GetTileAt(currentLocation).HighlightTile();
        }
    }
    private void CheckZoom (float amount)
    {
        // Only the sign of the scroll value matters, giving one zoom step per event.
        if (amount > 0)
        {
            CameraMovement.ZoomIn();
        }
        else if (amount < 0)
        {
            CameraMovement.ZoomOut();
        }
    }
    private void MoveCamera ()
    {
        if (cameraMovement != Vector2.zero)
        {
            CameraMovement.MoveCameraByVector(new Vector2(cameraMovement.x * cameraMoveSpeed, cameraMovement.y * cameraMoveSpeed));
        }
    }

    private void ZoomToTile ()
    {
        // Tile coordinates are used directly as world positions, with z at -10 to match
        // CameraMovement.
        Camera.main.transform.position = new Vector3(currentLocation.x, currentLocation.y, -10);
    }
}
