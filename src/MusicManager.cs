/*
 * Plays background music loaded from Resources by enum name. A clip whose name ends in Opening
 * plays once without looping. Update waits for it to stop, then switches to the enum member named
 * with Loop in place of Opening, which must exist.
 */
using System;
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    static AudioSource source;

    static bool isGoingFromOpeningToLoop;
    static string musicToLoop;

    void Awake ()
    {
        source = GetComponent<AudioSource>();
    }

    void Update ()
    {
        if (isGoingFromOpeningToLoop && !source.isPlaying)
        {
            SetMusic((MusicClipName)Enum.Parse(typeof(MusicClipName), musicToLoop));
        }
    }

    public static void SetMusic (MusicClipName newMusic)
    {
        source.clip = Resources.Load<AudioClip>("Audio/Music/" + newMusic.ToString());
        if (newMusic.ToString().EndsWith("Opening"))
        {
            musicToLoop = newMusic.ToString().Replace("Opening", "Loop");
            isGoingFromOpeningToLoop = true;
            source.loop = false;
        }
        else
        {
            isGoingFromOpeningToLoop = false;
            source.loop = true;
        }

        source.Play();
    }
}
