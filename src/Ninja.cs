/*
 * Builds a fragile striker with attack ten, no defense, one health and three moves per turn.
 */
using UnityEngine;

public class Ninja : Unit
{
    public Ninja () : base ()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Ninja";
        attack = 10;
        defense = 0;
        maxHealth = 1;
        maxMove = 3;
        attackSoundName = AttackSoundName.Sword;

        InitStats();
    }
}
