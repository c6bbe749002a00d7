/*
 * Gives new units a name picked uniformly from a fixed list with one shared System.Random; the
 * list must stay non-empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class NameList
{
    static System.Random random = new System.Random();
    static List<string> humanNames = new List<string>()
    {
        "Bob",
        "John",
        "Marcie",
        "Mycah",
        "Ludovic",
        "Gerard"
    };

    public static string GetRandomHumanName ()
    {
        return humanNames[random.Next(humanNames.Count)];
    }
}
