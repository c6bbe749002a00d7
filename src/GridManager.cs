/*
 * Builds the battle map and finds tiles on it. CreateMap makes one tile object per cell, stores it
 * in mapLayout by [x, y] at that cell's world position, then builds and places each army from
 * CombatManager.unitList, which must be filled first. GetTileAt maps a position back to its tile.
 */
using UnityEngine;

public static class GridManager
{
    const int width = 15;
    const int height = 11;

    public static GridTile[,] mapLayout;

    // Makes the map and places each army in a column, facing the next
    public static void CreateMap ()
    {
        mapLayout = new GridTile[width, height];
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                GameObject tileObject = new GameObject("Tile " + x + ", " + y);
                tileObject.AddComponent<SpriteRenderer>();
                mapLayout[x, y] = tileObject.AddComponent<GridTile>();
                mapLayout[x, y].position = new Vector2(x, y);
                tileObject.transform.position = mapLayout[x, y].position;
            }
        }

        for (int army = 0; army < CombatManager.unitList.Length; army++)
        {
            for (int i = 0; i < CombatManager.unitList[army].Count; i++)
            {
                // Army 0 stands in column 5, army 1 in column 9, and unit i in row 3 + i, so five
                // units fill rows 3 to 7. An army of more than 8 units, or a fourth army, runs
                // past the 15 by 11 grid and throws.
                PlaceUnit(CombatManager.unitList[army][i], mapLayout[5 + army * 4, 3 + i]);
            }
        }
    }
    public static GridTile GetTileAt (Vector2 position)
    {
        // The casts truncate toward zero, so (-0.5, 2) still gives tile (0, 2), while (-1.2, 2)
        // gives null.
        int x = (int)position.x;
        int y = (int)position.y;
        if (mapLayout == null || x < 0 || y < 0 || x >= mapLayout.GetLength(0) || y >= mapLayout.GetLength(1))
        {
            return null;
        }
        return mapLayout[x, y];
    }

    static void PlaceUnit (Unit unit, GridTile tile)
    {
        GameObject unitObject = new GameObject(unit.unitName + " (" + unit.unitType + ")");
        // The nested calls make unitObject > HealthBar > Bar > Square, since AddChild returns the
        // child. The tree is complete before UnitMono is added, whose Awake runs inside
        // AddComponent.
        AddChild(AddChild(AddChild(unitObject, "HealthBar"), "Bar"), "Square");
        AddChild(unitObject, "ActionLeftIndicator");
        GameObject graphics = AddChild(unitObject, "Graphics");
        AddChild(graphics, "Unit").AddComponent<SpriteRenderer>();
        AddChild(graphics, "Details").AddComponent<SpriteRenderer>();
        GameObject fill = AddChild(AddChild(unitObject, "UnitOwnerIndicator"), "Fill");
        fill.AddComponent<SpriteRenderer>();
        AddChild(fill, "Border").AddComponent<SpriteRenderer>();
        unitObject.AddComponent<AudioSource>();

        unit.unitMono = unitObject.AddComponent<UnitMono>();
        // The tile holds the UnitMono so that TriggerTile can pass presses on this cell to the
        // unit.
        tile.unitOnTile = unit.unitMono;
        unit.unitMono.SpawnAtTile(tile, unit);
    }
    static GameObject AddChild (GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }
}
