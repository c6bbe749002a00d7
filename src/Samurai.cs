/*
 * Builds a unit with attack, defense and health of three that may attack twice per turn.
 */
using UnityEngine;

public class Samurai : Unit
{
    public Samurai () : base ()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Samurai";
        attack = 3;
        defense = 3;
        maxHealth = 3;
        maxAttacksPerTurn = 2;
        attackSoundName = AttackSoundName.Sword;

        InitStats();
    }
}
