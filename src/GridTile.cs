/*
 * One map cell: its grid position, the UnitMono standing on it, a highlight colour, and grid
 * distances that the selected unit's move and attack checks use. TriggerTile decides what a press
 * on the cell does.
 */
using UnityEngine;

public class GridTile : MonoBehaviour
{
    static readonly Color normalColor = new Color(1, 1, 1);
    static readonly Color highlightColor = new Color(1, 1, 0.5f);

    public Vector2 position;
    public UnitMono unitOnTile;

    public void TriggerTile ()
    {
        if (unitOnTile != null)
        {
            unitOnTile.ClickedOnUnit();
        }
        else if (CombatManager.selectedUnit != null && CombatManager.selectedUnit.currentMove > 0 && TileIsAdjacentToSelectedUnit())
        {
            CombatManager.selectedUnit.unitMono.MoveToTile(this);
        }
    }
    public void HighlightTile ()
    {
        GetComponent<SpriteRenderer>().color = highlightColor;
    }
    public void UnHighlightTile ()
    {
        GetComponent<SpriteRenderer>().color = normalColor;
    }
    public bool TileIsAdjacentToSelectedUnit ()
    {
        return StepsTo(CombatManager.selectedUnit.currentTile) == 1;
    }
    public bool TileIsInsideAttackRangeOfSelectedUnit ()
    {
        return StepsTo(CombatManager.selectedUnit.currentTile) <= CombatManager.selectedUnit.range;
    }
    // Steps up, down, left and right between two tiles
    public int StepsTo (GridTile tile)
    {
        return (int)(Mathf.Abs(position.x - tile.position.x) + Mathf.Abs(position.y - tile.position.y));
    }
}
