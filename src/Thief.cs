/*
 * Builds a one-health sword unit that can move three times and attack three times per turn.
 */
using UnityEngine;

public class Thief : Unit
{
    public Thief () : base ()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Thief";
        attack = 3;
        defense = 3;
        maxHealth = 1;
        maxMove = 3;
        maxAttacksPerTurn = 3;
        attackSoundName = AttackSoundName.Sword;

        InitStats();
    }
}
