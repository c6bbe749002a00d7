/*
 * Builds a ranged unit with three fireball charges, range seven and attack five, then fills its
 * current stats.
 */
using UnityEngine;

public class Wizard : Unit
{
    public Wizard () : base ()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Wizard";
        attack = 5;
        defense = 1;
        maxHealth = 1;
        maxAmmo = 3;
        range = 7;
        attackSoundName = AttackSoundName.Fireball;

        InitStats();
    }
}
