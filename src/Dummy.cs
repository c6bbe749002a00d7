/*
 * A ten-health unit with zero attack and defense, so it never hits.
 */
using UnityEngine;

public class Dummy : Unit
{
    public Dummy () : base ()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Dummy";
        attack = 0;
        defense = 0;
        maxHealth = 10;

        InitStats();
    }
}
