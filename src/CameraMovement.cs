/*
 * Moves and zooms the main camera through static methods that input handlers share. Clicked
 * records the mouse viewport point and the camera position and sets isDragging. Update then calls
 * Dragged each frame until StoppedClicking clears that flag. Dragging and vector moves both scale
 * their offset by moveSpeed and the orthographic size, so a zoomed-out camera travels farther.
 * Both also clamp the result to the map's grid dimensions. Start must run before any zoom call,
 * because it caches the zoom component.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class CameraMovement : MonoBehaviour
{
    static PerfectPixelWithZoom ppwz;
    public static float moveSpeed = 3f;
    public static bool isDragging = false;

    private static Vector2 clickPosition;
    private static Vector2 cameraPosition;

    private void Start ()
    {
        Application.runInBackground = true;
        ppwz = GetComponent<PerfectPixelWithZoom>();
    }

    private void Update ()
    {
        if (isDragging)
        {
            Dragged();
        }
    }

    public static void ZoomIn ()
    {
        ppwz.ZoomIn();
    }
    public static void ZoomOut ()
    {
        ppwz.ZoomOut();
    }
    public static void Clicked ()
    {
        clickPosition = Camera.main.ScreenToViewportPoint(Mouse.current.position.ReadValue());
        cameraPosition = new Vector2(Camera.main.transform.position.x, Camera.main.transform.position.y);
        isDragging = true;
    }
    public static void StoppedClicking ()
    {
        isDragging = false;
    }
    public static void Dragged ()
    {
        Vector2 pos = Camera.main.ScreenToViewportPoint(Mouse.current.position.ReadValue());

        float currentSize = Camera.main.orthographicSize;
        // The offset is measured from the position saved on click, not from the previous frame,
        // and y is cut to 80 percent. For example, a 0.1 viewport drag at size 5 moves 1.5 units
        // sideways or 1.2 vertically.
        Vector2 clickPositionDifference = new Vector2((clickPosition.x - pos.x) * moveSpeed * currentSize, (clickPosition.y - pos.y) * moveSpeed * 0.8f * currentSize);
        Camera.main.transform.position = new Vector3(Mathf.Clamp(cameraPosition.x + clickPositionDifference.x, 0, GridManager.mapLayout.GetLength(0)), Mathf.Clamp(cameraPosition.y + clickPositionDifference.y, 0, GridManager.mapLayout.GetLength(1)), -10);
    }

    public static void MoveCameraByVector (Vector2 movement)
    {
        // Unlike dragging, this reads the live position on each call, so repeated calls add up.
        cameraPosition = Camera.main.transform.position;
        float currentSize = Camera.main.orthographicSize;
        Vector2 movementDifference = new Vector2((movement.x) * moveSpeed * currentSize, (movement.y) * moveSpeed * currentSize);
        Camera.main.transform.position = new Vector3(Mathf.Clamp(cameraPosition.x + movementDifference.x, 0, GridManager.mapLayout.GetLength(0)), Mathf.Clamp(cameraPosition.y + movementDifference.y, 0, GridManager.mapLayout.GetLength(1)), -10);
    }

}
