/*
 * Builds a weak unit with one attack, defense and health, and the default sound.
 */
using UnityEngine;

public class Priest : Unit
{
    public Priest () : base ()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Priest";
        attack = 1;
        defense = 1;
        maxHealth = 1;

        InitStats();
    }
}
