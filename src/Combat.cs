/*
 * Lets code with no reference to the combat UI show and fill it. Awake stores the object, its
 * UnitDetails child and that child's Text in static fields, and the static methods then toggle
 * them or set the text. A second Combat's Awake would replace the stored ones.
 */
using UnityEngine;
using UnityEngine.UI;

// The combat UI, hidden until combat starts, with a panel of the unit's details
public class Combat : MonoBehaviour
{
    static GameObject combatUI;
    static GameObject unitDetails;
    static Text unitDetailsText;

    void Awake ()
    {
        combatUI = gameObject;
        unitDetails = transform.Find("UnitDetails").gameObject;
        unitDetailsText = unitDetails.GetComponent<Text>();
        combatUI.SetActive(false);
    }

    public static void ShowCombatUI ()
    {
        combatUI.SetActive(true);
    }
    public static void ShowUnitDetails (Unit unit)
    {
        unitDetails.SetActive(true);
        // unit.owner must be set, or this throws. The whole line is what the tests read back.
        unitDetailsText.text = unit.unitName + " (" + unit.unitType + ") of " + unit.owner.emperorName + ": health " + unit.currentHealth + "/" + unit.maxHealth
            + ", attack " + unit.attack + ", defense " + unit.defense + ", moves " + unit.currentMove + ", attacks " + unit.currentAttacksPerTurn + ", ammo " + unit.currentAmmo;
    }
    public static void HideUnitDetails (Unit unit)
    {
        unitDetails.SetActive(false);
    }
}
