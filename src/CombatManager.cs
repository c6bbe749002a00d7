/*
 * Runs a battle's turn order as shared static state. InitCombat takes one unit list per emperor
 * and moves the game into map creation. StartNextEmperorTurn cycles round-robin through the
 * emperors, refreshes each living unit and hands control to the player or the AI game state. An
 * emperor whose list is empty passes straight on. AIEmperorTurn acts as a player's clicks would,
 * doing one step per call: select, attack, step closer or end the unit's turn.
 * RemoveUnitFromCombat drops a dead unit from its owner's list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class CombatManager
{
    public static List<Unit>[] unitList;
    public static List<Emperor> emperorList = new List<Emperor>();

    public static Emperor currentTurnEmperor;
    public static Unit selectedUnit;

    public static int turnOrderCounter;
    public static int turnCounter;

    public static void InitCombat (params List<Unit>[] unitList)
    {
        // Every list must be non-empty here, because its first unit supplies the emperor for that
        // side, and list order becomes turn order.
        CombatManager.unitList = unitList;
        emperorList.Clear();
        currentTurnEmperor = null;
        // Starts at -1 so the first StartNextEmperorTurn lands on index 0.
        turnOrderCounter = -1;
        turnCounter = 0;

        // For the amount of lists of units in combat:
        foreach (List<Unit> units in unitList)
        {
            // Add to list of emperors whose turn it is
            emperorList.Add(units[0].owner);
        }
        GameManager.SetGameState(GameState.CreateMap);
        Combat.ShowCombatUI();

        // Continue to map creation
    }
    public static void StartNextEmperorTurn ()
    {
        // Counts emperor turns, not rounds, so one full round with two emperors adds two.
        turnCounter++;

        // Wraps around; with two emperors the index goes 0, 1, 0, 1.
        turnOrderCounter = (turnOrderCounter + 1) % emperorList.Count;
        currentTurnEmperor = emperorList[turnOrderCounter];

        Debug.Log("Starting turn " + turnOrderCounter + ": " + currentTurnEmperor.emperorName);

        if (unitList[turnOrderCounter].Count > 0)
        {
            // Start all units' turns
            foreach (Unit unit in unitList[turnOrderCounter])
            {
                // Units at zero health are skipped and their turn flags stay as they were.
                if (unit.currentHealth > 0)
                { 
                    unit.StartNewCombatTurn();
                }
            }

            if (currentTurnEmperor.isAI)
            {
                GameManager.SetGameState(GameState.AIEmperorCombatTurn);
            }
            else
            {
                GameManager.SetGameState(GameState.PlayerEmperorCombatTurn);
            }
        }
        else
        {
            Debug.Log(currentTurnEmperor.emperorName + " has no units left");
            // An empty side ends its turn at once by requesting the next emperor.
            GameManager.SetGameState(GameState.StartNextEmperorCombatTurn);
        }
    }
    public static List<Unit> GetUnitListWhoseTurnItCurrentlyIs ()
    {
        return unitList[turnOrderCounter];
    }
    // Takes one action for the AI emperor, as a player would
    public static void AIEmperorTurn ()
    {
        // With nothing selected, this call only picks the first unit whose turn isn't done, and
        // the next call acts with it.
        if (selectedUnit == null)
        {
            SelectUnit(GetUnitListWhoseTurnItCurrentlyIs().Find(unit => !unit.combatTurnDone));
            return;
        }

        // Enemies are every unit in the other lists, which are told apart by list reference.
        List<Unit> enemies = unitList.Where(units => units != GetUnitListWhoseTurnItCurrentlyIs()).SelectMany(units => units).ToList();

        // Uses the same test as ClickedOnUnit: adjacent for melee, or inside attack range while
        // ammo remains.
        Unit target = enemies.Find(enemy => enemy.currentTile.TileIsAdjacentToSelectedUnit() || (enemy.currentTile.TileIsInsideAttackRangeOfSelectedUnit() && selectedUnit.currentAmmo > 0));
        if (selectedUnit.currentAttacksPerTurn > 0 && target != null)
        {
            target.unitMono.ClickedOnUnit();
            return;
        }

        // Step to a free tile next to the unit that is nearer the nearest enemy
        int StepsToNearestEnemy (GridTile tile) => enemies.Select(enemy => enemy.currentTile.StepsTo(tile)).DefaultIfEmpty().Min();
        // Takes the first empty adjacent tile, in map array order, that is strictly closer to the
        // nearest enemy. With no enemies both sides count 0, so no step is found.
        GridTile step = GridManager.mapLayout.Cast<GridTile>().FirstOrDefault(tile => tile.TileIsAdjacentToSelectedUnit() && tile.unitOnTile == null
            && StepsToNearestEnemy(tile) < StepsToNearestEnemy(selectedUnit.currentTile));
        if (selectedUnit.currentMove > 0 && step != null)
        {
            step.TriggerTile();
            return;
        }

        // With no attack and no useful step, the unit's turn ends, which unselects it so the next
        // call selects another.
        selectedUnit.unitMono.CombatTurnOver();
    }
    public static void SelectUnit (Unit unit)
    {
        unit.unitMono.StartBlinking();
        selectedUnit = unit;
    }
    public static void UnselectUnit ()
    {
        selectedUnit.unitMono.StopBlinking();
        selectedUnit = null;
    }
    public static void RemoveUnitFromCombat (Unit unitToRemove)
    {
        // Finds the list whose first unit shares the owner; empty lists are passed over because
        // they have no owner to compare.
        int index = 0;
        foreach (List<Unit> units in unitList)
        {
            if (units.Count > 0 && units[0].owner == unitToRemove.owner)
            {
                break;
            }
            index++;
        }

        unitList[index].Remove(unitToRemove);
    }
}
