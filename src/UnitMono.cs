/*
 * Drives a unit's scene object: graphics, sounds, selection blinking and the timing of attacks and
 * damage. Actions are paced by sounds. An attack plays its sound and Update rolls it only once the
 * AudioSource goes quiet; a hit waits for the hit sound before damage lands, and a death waits for
 * the die sound before the unit is removed. GameManager's waiting state stays WaitingOnAction
 * during these, so new attacks are refused. ClickedOnUnit turns clicks into select, unselect or
 * attack, and CombatTurnOver passes play on once all the current emperor's units are done.
 */
using UnityEngine;

public class UnitMono : MonoBehaviour
{
    /// <summary>
    /// Seconds between visibility toggles, so a full blink cycle lasts one second.
    /// </summary>
    const float blinkFrequency = 0.5f;

    public Unit unit;

    public Transform healthBar;
    public GameObject actionLeftIndicator;
    public GameObject unitGraphics;
    public SpriteRenderer baseGraphics;
    public SpriteRenderer detailsGraphics;

    public bool isBlinking;
    public bool isAttacking;
    public bool isDying;
    /// <summary>
    /// Holds the pending damage amount rather than a flag; zero means none is waiting.
    /// </summary>
    public int isTakingDamage;

    float newBlinkTiming;

    protected AudioClip attackSound;
    protected AudioClip hitSound;
    protected AudioClip dieSound;
    protected AudioSource audioSource;

    protected float normalVolume = 0.45f;
    protected float deathVolume = 1f;

    protected Unit targetUnit;



    public void Update ()
    {
        if (isBlinking && Time.time >= newBlinkTiming)
        {
            newBlinkTiming = Time.time + blinkFrequency;
            unitGraphics.SetActive(!unitGraphics.activeSelf);
        }

        // Each branch waits for the current sound to end, which orders the attack sound, then the
        // hit sound, then the die sound.
        if (!audioSource.isPlaying)
        {
            if (isAttacking)
            {
                // Cleared before rolling, because a hit calls the defender's TakeDamage, which
                // sets WaitingOnAction again until its hit sound ends.
                GameManager.SetWaitingState(WaitingState.DoneWithAction);
                isAttacking = false;
                unit.Attack(targetUnit);

                // Checked after the roll so the turn can end once moves and attacks are used up.
                CheckIfTurnIsOver();
            }
            else if (isTakingDamage > 0)
            {
                unit.TakeDamage(isTakingDamage);
                // On death the die sound plays and removal waits for the isDying branch on a later
                // frame, so the waiting state stays set until then.
                if (unit.currentHealth <= 0)
                {
                    // Play death sound which will remove unit upon finish
                    isDying = true;
                    audioSource.volume = deathVolume;
                    audioSource.PlayOneShot(dieSound);
                }
                else
                {
                    RefreshHealthBar();
                    GameManager.SetWaitingState(WaitingState.DoneWithAction);
                }

                // Hiding and then showing refreshes the details panel with the new health.
                Combat.HideUnitDetails(unit);
                Combat.ShowUnitDetails(unit);
                isTakingDamage = 0;

            }
            else if (isDying)
            {
                Combat.HideUnitDetails(unit);
                GameManager.SetWaitingState(WaitingState.DoneWithAction);
                // The unit leaves its owner's list before its object is destroyed.
                CombatManager.RemoveUnitFromCombat(unit);
                Destroy(gameObject);
            }
        }
    }

    public void Init ()
    {
        // Expects the prefab to have the children HealthBar/Bar/Square, ActionLeftIndicator,
        // Graphics/Unit, Graphics/Details and UnitOwnerIndicator/Fill/Border.
        healthBar = gameObject.transform.Find("HealthBar").Find("Bar").Find("Square");
        actionLeftIndicator = gameObject.transform.Find("ActionLeftIndicator").gameObject;
        actionLeftIndicator.SetActive(false);
        unitGraphics = transform.Find("Graphics").gameObject;
        baseGraphics = transform.Find("Graphics").Find("Unit").GetComponent<SpriteRenderer>();
        detailsGraphics = transform.Find("Graphics").Find("Details").GetComponent<SpriteRenderer>();

        // The details sprite is optional per type; without one the prefab's sprite stays and is
        // still tinted with the owner's color.
        Sprite detailsSprite = Resources.Load<Sprite>("UnitGraphics/" + unit.unitType + "Details");
        if (detailsSprite != null)
        {
            detailsGraphics.sprite = detailsSprite;
        }

        // Sprites are looked up by unitType, for example UnitGraphics/Archer and
        // UnitGraphics/ArcherDetails.
        baseGraphics.sprite = Resources.Load<Sprite>("UnitGraphics/" + unit.unitType);

        detailsGraphics.color = unit.owner.emperorColor;


        audioSource = gameObject.GetComponent<AudioSource>();
        // The attack clip file is named after the enum value, for example Arrow for archers.
        attackSound = Resources.Load<AudioClip>("Audio/Special Effects/Combat/" + unit.attackSoundName.ToString());
        hitSound = Resources.Load<AudioClip>("Audio/Special Effects/Combat/Hit");
        dieSound = Resources.Load<AudioClip>("Audio/Special Effects/Combat/Die");

        audioSource.clip = attackSound;

        Color c = unit.owner.emperorColor;
        // The fill takes the owner's color at 30 percent alpha, while the border uses it fully
        // opaque.
        gameObject.transform.Find("UnitOwnerIndicator").Find("Fill").GetComponent<SpriteRenderer>().color = new Color(c.r, c.g, c.b, 0.3f);
        gameObject.transform.Find("UnitOwnerIndicator").Find("Fill").Find("Border").GetComponent<SpriteRenderer>().color = c;

        // Refills ammo, health and moves on every spawn; attacks per turn are not reset here.
        unit.currentAmmo = unit.maxAmmo;
        unit.currentHealth = unit.maxHealth;
        unit.currentMove = unit.maxMove;

        RefreshHealthBar();
    }
    public void MoveToTile (GridTile newTile)
    {
        // Each tile step costs one move.
        unit.currentMove--;

        // The old tile is cleared before the new one is occupied, so it no longer reports this
        // unit.
        unit.currentTile.unitOnTile = null;
        unit.currentTile = newTile;
        unit.currentTile.unitOnTile = this;

        gameObject.transform.position = newTile.position;

        CheckIfTurnIsOver();
    }
    public void SpawnAtTile (GridTile tileToSpawn, Unit unit)
    {
        // The unit must be assigned before Init, which reads its type, owner, sound and stats.
        this.unit = unit;

        unit.currentTile = tileToSpawn;

        transform.position = tileToSpawn.position;

        Init();
    }

    public void MeleeAttack (UnitMono target)
    {
        // Refused while another action's sound is still pending.
        if (GameManager.waitingState == WaitingState.WaitingOnAction)
        {
            return;
        }

        GameManager.SetWaitingState(WaitingState.WaitingOnAction);

        isAttacking = true;

        audioSource.volume = normalVolume;
        audioSource.PlayOneShot(attackSound);

        // Attacking ends movement for the rest of the turn.
        unit.currentMove = 0;
        unit.currentAttacksPerTurn--;

        targetUnit = target.unit;
    }
    public void RangedAttack (UnitMono target)
    {
        if (GameManager.waitingState == WaitingState.WaitingOnAction)
        {
            return;
        }

        GameManager.SetWaitingState(WaitingState.WaitingOnAction);

        isAttacking = true;

        audioSource.volume = normalVolume;
        audioSource.PlayOneShot(attackSound);

        unit.currentMove = 0;
        unit.currentAttacksPerTurn--;
        // A ranged attack also spends one ammo; apart from that it matches MeleeAttack.
        unit.currentAmmo--;

        targetUnit = target.unit;
    }


    public void CheckIfTurnIsOver()
    {
        Debug.Log("Checking if turn is over for " + gameObject.name + " moves: " + unit.currentMove + ", attacks: " + unit.currentAttacksPerTurn);

        Combat.ShowUnitDetails(unit);

        // The turn ends here only when moves and attacks are both used up; otherwise the unit
        // stays selected.
        if (unit.currentMove <= 0 && unit.currentAttacksPerTurn <= 0)
        {
            Debug.Log("Turn is over");

            CombatTurnOver();
        }
    }
    public void CombatTurnOver ()
    {
        actionLeftIndicator.SetActive(false);


        unit.combatTurnDone = true;

        // UnselectUnit clears whatever unit is selected, which here is expected to be this one.
        CombatManager.UnselectUnit();

        Combat.HideUnitDetails(unit);

        // Check if all units of an emperor are done, then go to next emperor
        bool nextEmperor = true;
        // Any unit not yet done keeps the turn with this emperor; dead units already removed from
        // the list don't hold it.
        foreach (Unit unit in CombatManager.GetUnitListWhoseTurnItCurrentlyIs())
        {
            if (!unit.combatTurnDone)
            {
                nextEmperor = false;
            }
        }
        if (nextEmperor)
        {
            GameManager.SetGameState(GameState.StartNextEmperorCombatTurn);
        }
    }
    public void StartNewCombatTurn ()
    {
        actionLeftIndicator.SetActive(true);
    }
    public void TakeDamage (int amount)
    {
        GameManager.SetWaitingState(WaitingState.WaitingOnAction);
        isTakingDamage = amount;
        audioSource.volume = normalVolume;
        audioSource.PlayOneShot(hitSound);
    }
    public void RefreshHealthBar ()
    {
        // Shifts the bar left by the missing share of 0.76 world units. At 1 of 3 health this
        // gives (1/3 − 1) × 0.76 ≈ −0.51, and at full health it gives 0.
        float healthPercentage = ((float)unit.currentHealth / unit.maxHealth - 1) * 0.76f;

        healthBar.position = new Vector3(healthPercentage + gameObject.transform.position.x, healthBar.position.y, healthBar.position.z);
    }
    public void StartBlinking ()
    {
        isBlinking = true;
    }
    public void StopBlinking ()
    {
        isBlinking = false;

        // Forces the graphics back on in case blinking stopped while they were hidden.
        unitGraphics.SetActive(true);
    }

    public void ClickedOnUnit ()
    {
        // Only the current emperor's units that haven't finished can be selected.
        if (CombatManager.selectedUnit == null)
        {
            // If there is no current unit selected
            if (unit.owner == CombatManager.currentTurnEmperor && !unit.combatTurnDone)
            {
                // If it is this unit's turn and combat turn is not done, select unit
                CombatManager.SelectUnit(unit);
            }
        }
        else if (CombatManager.selectedUnit == unit)
        {
            // If the currently selected unit is being clicked
            CombatManager.UnselectUnit();
        }
        else if (CombatManager.selectedUnit != null)
        {
            // If another unit is selected and the unit is not an ally
            if (CombatManager.selectedUnit.owner != unit.owner)
            {
                // The target must be an enemy that is adjacent, or in attack range while ammo
                // remains. Adjacency is checked first, so an adjacent ranged unit makes a melee
                // attack without spending ammo.
                if (unit.currentTile.TileIsAdjacentToSelectedUnit() || (unit.currentTile.TileIsInsideAttackRangeOfSelectedUnit() && CombatManager.selectedUnit.currentAmmo > 0))
                {
                    if (CombatManager.selectedUnit.currentAttacksPerTurn > 0)
                    {
                        if (unit.currentTile.TileIsAdjacentToSelectedUnit())
                        {
                            // Is melee attack
                            Debug.Log("melee");
                            CombatManager.selectedUnit.unitMono.MeleeAttack(this);
                        }
                        else
                        {
                            // Is ranged attack
                            Debug.Log("ranged");
                            CombatManager.selectedUnit.unitMono.RangedAttack(this);
                        }
                    }
                }
            }
        }

        // Details are shown after any click, even when nothing was selected or attacked.
        Combat.ShowUnitDetails(unit);
    }
}
