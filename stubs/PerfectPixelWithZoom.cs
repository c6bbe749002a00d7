// Stands in for PerfectPixelWithZoom, a third-party camera script: it keeps the camera pixel perfect,
// setting its orthographicSize from the screen's height, the sprites' pixels per unit and a whole zoom
using System;
using UnityEngine;

public class PerfectPixelWithZoom : MonoBehaviour
{
    public float pixelsPerUnit = 32;
    public int zoom = 2;
    public int farthestZoom = 1;
    public int nearestZoom = 4;

    Camera cam;

    void Awake ()
    {
        cam = GetComponent<Camera>();
        SetZoom(zoom);
    }

    public void ZoomIn () => SetZoom(zoom + 1);

    public void ZoomOut () => SetZoom(zoom - 1);

    void SetZoom (int newZoom)
    {
        zoom = Math.Clamp(newZoom, farthestZoom, nearestZoom);
        cam.orthographicSize = Screen.height / (2 * pixelsPerUnit * zoom);
    }
}
