/*
 * A unit with attack five, defense one and three health, using the general attack sound.
 */
using UnityEngine;

public class Mercenary : Unit
{
    public Mercenary () : base ()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Mercenary";
        attack = 5;
        defense = 1;
        maxHealth = 3;
        attackSoundName = AttackSoundName.GeneralAttack;

        InitStats();
    }
}
