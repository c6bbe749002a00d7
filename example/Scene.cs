/*
 * Builds the scene in code and starts it. Create wipes the previous scene, then adds each object
 * and component, and each Awake runs as its component is added, so the order of the calls matters.
 * Main then feeds console lines to the frame loop.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Does what Unity does with the game's scene: creates its objects, then runs the frame loop on typed input
public static class Scene
{
    public static void Create ()
    {
        Engine.NewScene();

        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(7, 5, -10);
        camera.AddComponent<Camera>();
        // This comes after Camera because its Awake fetches the Camera component and sets its size
        // at once.
        camera.AddComponent<PerfectPixelWithZoom>();
        camera.AddComponent<CameraMovement>();

        new GameObject("Controls").AddComponent<ControllerControls>();

        GameObject music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>();

        new GameObject("Main Menu").AddComponent<MainMenu>();

        GameObject combatUI = new GameObject("Combat UI");
        GameObject unitDetails = new GameObject("UnitDetails");
        unitDetails.transform.SetParent(combatUI.transform);
        unitDetails.AddComponent<Text>();
        // UnitDetails must be parented first, because Combat's Awake finds it by name as soon as
        // Combat is added.
        combatUI.AddComponent<Combat>();

        new GameObject("Game Manager").AddComponent<GameManager>();
    }

    static void Main ()
    {
        Create();
        Engine.Run(Console.In);
    }
}
