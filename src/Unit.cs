/*
 * Holds a combat unit's stats and its core combat rules, apart from its scene object. Subclass
 * constructors set the maximums, then call InitStats to copy them into current values.
 * StartNewCombatTurn refills moves and attacks but not ammo. Attack rolls against defense and
 * sends damage through UnitMono, whose delayed handling later calls back into this class's
 * TakeDamage.
 */
using System;
using UnityEngine;

public abstract class Unit
{
    public string unitName = "";
    public string unitType = "";
    public Emperor owner;

    public int attack = 1;
    public int defense = 1;
    public int maxHealth = 1;
    public int currentHealth = 1;
    public int range = 1;
    public int maxMove = 1;
    public int currentMove = 1;
    public int maxAmmo;
    public int currentAmmo;
    public int maxAttacksPerTurn = 1;
    public int currentAttacksPerTurn;
    public int kills;
    public int experience;
    public int level;
    public int neededExperience = 12;
    

    public GridTile currentTile;
    public UnitMono unitMono;

    public bool combatTurnDone;


    public enum AttackSoundName
    {
        Sword, Arrow, Fireball, GeneralAttack
    }
    public AttackSoundName attackSoundName = AttackSoundName.GeneralAttack;

    protected virtual void InitStats ()
    {
        currentAmmo = maxAmmo;
        currentHealth = maxHealth;
        currentMove = maxMove;
        currentAttacksPerTurn = maxAttacksPerTurn;
    }
    public virtual void StartNewCombatTurn ()
    {
        unitMono.StartNewCombatTurn();
        currentMove = maxMove;
        currentAttacksPerTurn = maxAttacksPerTurn;
        combatTurnDone = false;
    }
    public virtual bool Attack (Unit defender)
    {
        // Unity's int Range excludes its upper bound, so each roll runs from 0 up to the stat
        // itself. At attack 3 against defense 3 both roll 0 to 3, and ties miss.
        int rolledAttack = UnityEngine.Random.Range(0, attack + 1);
        int rolledDefense = UnityEngine.Random.Range(0, defender.defense + 1);

        if (rolledAttack > rolledDefense)
        {
            // Damage runs from 1 to ceil(attack/3): attack 5 gives 1 or 2, attack 10 gives 1 to 4.
            int amount = UnityEngine.Random.Range(1, (int)Mathf.Ceil((float)attack / 3) + 1);

            Debug.Log(unitName + " (" + unitType + ") hit " + defender.unitName + " (" + defender.unitType + ") for " + amount + " damage");

            defender.unitMono.TakeDamage(amount);

            return true;
        }
        else
        {
            Debug.Log(unitName + " (" + unitType + ") missed " + defender.unitName + " (" + defender.unitType + ")");

            return false;
        }
    }

    public virtual void TakeDamage (int damage)
    {
        // Health can drop below zero, so callers test for zero or less.
        currentHealth -= damage;

        if (currentHealth <= 0)
        {
            Debug.Log(unitName + " (" + unitType + ") has died");
        }
    }
}
