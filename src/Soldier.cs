/*
 * Builds a balanced unit with attack, defense and health of three and the sword sound.
 */
using UnityEngine;

public class Soldier : Unit
{
    public Soldier () : base ()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Soldier";
        attack = 3;
        defense = 3;
        maxHealth = 3;
        attackSoundName = AttackSoundName.Sword;

        InitStats();
    }
}
