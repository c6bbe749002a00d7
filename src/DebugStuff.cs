/*
 * Builds a fixed two-army battle and hands it to CombatManager.InitCombat. Every unit's owner is
 * set first, since the unit details print the owner's name.
 */
using System.Collections.Generic;
using UnityEngine;

public static class DebugStuff
{
    // A test battle: a human emperor against an AI one, five unit types each
    public static void StartGame ()
    {
        Emperor player = new Emperor("Player", new Color(0.2f, 0.4f, 1f), false);
        Emperor ai = new Emperor("AI", new Color(1f, 0.2f, 0.2f), true);

        // List order is placement order: the tests find the Archer at (5, 3), the Priest at (5, 5)
        // and the Dummy at (9, 3).
        List<Unit> playerUnits = new List<Unit>() { new Archer(), new Mercenary(), new Priest(), new Soldier(), new Thief() };
        List<Unit> aiUnits = new List<Unit>() { new Dummy(), new Ninja(), new Samurai(), new Spearman(), new Wizard() };

        playerUnits.ForEach(unit => unit.owner = player);
        aiUnits.ForEach(unit => unit.owner = ai);

        CombatManager.InitCombat(playerUnits, aiUnits);
    }
}
