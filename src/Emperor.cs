/*
 * Holds an emperor's name, colour and whether the AI plays it, all set by the constructor and left
 * public.
 */
using UnityEngine;

public class Emperor
{
    public string emperorName;
    public Color emperorColor;
    public bool isAI;

    public Emperor (string emperorName, Color emperorColor, bool isAI)
    {
        this.emperorName = emperorName;
        this.emperorColor = emperorColor;
        this.isAI = isAI;
    }
}
