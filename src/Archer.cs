/*
 * Sets up a ranged unit with five ammo and range five, then lets InitStats copy those maximums
 * into its current values.
 */
using UnityEngine;

public class Archer : Unit
{
    public Archer () : base ()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Archer";
        attack = 2;
        defense = 1;
        maxHealth = 1;
        maxAmmo = 5;
        range = 5;
        attackSoundName = AttackSoundName.Arrow;

        InitStats();
    }
}
