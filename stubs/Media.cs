// Stand-in for Unity's camera, sprites, sound and UI text, with no screen and no sound device:
// a sound started and a text set are written to the console
using System;
using System.IO;

namespace UnityEngine
{
    public class Camera : Component
    {
        public static Camera main { get; private set; }

        public float orthographicSize = 5;

        void Awake ()
        {
            // The last camera woken becomes main here, unlike Unity, which uses the first enabled
            // camera tagged MainCamera.
            main = this;
        }

        public Vector3 ScreenToViewportPoint (Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    public class AudioClip : Object
    {
    }

    // A non-looping sound has ended by the next frame; a looping one plays on
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;

        bool looping;
        int startFrame = -1;

        public bool isPlaying => looping || startFrame == Time.frameCount;

        public void Play ()
        {
            looping = loop;
            PlayOneShot(clip);
        }

        public void PlayOneShot (AudioClip clip)
        {
            startFrame = Time.frameCount;
            Console.WriteLine("Sound: " + clip?.name);
        }
    }

    // The assets in the Resources folder beside the program, looked up by path without extension
    public static class Resources
    {
        public static T Load<T> (string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            return Directory.Exists(folder) && Directory.GetFiles(folder, name + ".*").Length > 0 ? new T { name = name } : null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown;

        public string text
        {
            get => shown;
            set
            {
                shown = value;
                Console.WriteLine(value);
            }
        }
    }
}
