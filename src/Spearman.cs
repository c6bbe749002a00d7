/*
 * Builds a unit with attack five, defense one, three health and the default sound.
 */
using UnityEngine;

public class Spearman : Unit
{
    public Spearman () : base ()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Spearman";
        attack = 5;
        defense = 1;
        maxHealth = 3;

        InitStats();
    }
}
