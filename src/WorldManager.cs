/*
 * Builds a tile map around the player's cell, keeping each tile as data plus one empty named
 * object. SetUp loads the tile set once and rebuilds the map; Restart rebuilds it around the
 * player's current cell; MyUpdate fills any still-empty cells within radius. A tile is drawn at
 * random from the set's tiles whose road codes equal the facing sides of placed neighbours, and a
 * rebuild's centre tile must also be a start tile. Cells where nothing fits stay empty and are
 * tried again on later fills.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays tiles on a square grid around the player's tile, each on an empty object of its own. A new
/// tile must match the facing side of every placed neighbour.
/// </summary>
public class WorldManager : MonoBehaviour
{
    /// <summary>
    /// World units per cell on x and z; TilePosition and GameController's rounding both use it, so
    /// cell (2,-1) sits at (40, 0, -20).
    /// </summary>
    public const float TileSize = 20f;

    public TileLoader tileLoader;
    public VehicleManager vehicleManager;

    // Cells filled on each side of the player's tile.
    public int radius = 2;

    /// <summary>
    /// Keyed by value, as TileLocation overrides Equals and GetHashCode; a cell where nothing fit
    /// has no entry.
    /// </summary>
    public Dictionary<TileLocation, TileData> tiles = new Dictionary<TileLocation, TileData>();
    Dictionary<TileLocation, GameObject> tileObjects = new Dictionary<TileLocation, GameObject>();
    TileData[] tileSet;
    GameController gameController;

    public static Vector3 TilePosition(TileLocation location)
    {
        return new Vector3(location.x * TileSize, 0f, location.z * TileSize);
    }

    public virtual void SetUp(bool firstSetup, GameController gc, PlayerController playerController)
    {
        gameController = gc;
        // The tile set is read from Resources only on the first SetUp.
        if (tileSet == null)
        {
            tileSet = tileLoader.LoadTiles();
        }
        PlaceTiles(gc.GetUserTileLocation());
    }

    public virtual void MyUpdate(bool inGame, GameController gc, PlayerController playerController)
    {
        FillAround(gc.GetUserTileLocation());
    }

    public virtual void Restart(PlayerController playerController)
    {
        // Uses the GameController kept by the last SetUp, so SetUp must have run first.
        PlaceTiles(gameController.GetUserTileLocation());
    }

    /// <summary>
    /// Each side is the facing side of the neighbour there, or -1 with no neighbour.
    /// </summary>
    public virtual bool TileFits(bool startTile, int north, int south, int east, int west, TileData newTile)
    {
        return (north == -1 || newTile.northRoads == north) &&
            (south == -1 || newTile.southRoads == south) &&
            (east == -1 || newTile.eastRoads == east) &&
            (west == -1 || newTile.westRoads == west) &&
            (!startTile || newTile.isStartTile);
    }

    void PlaceTiles(TileLocation userTile)
    {
        foreach (GameObject tileObject in tileObjects.Values)
        {
            Destroy(tileObject);
        }
        // Clearing first means the centre cell sees no neighbours, so only the start-tile rule
        // limits it.
        tiles.Clear();
        tileObjects.Clear();

        PlaceTile(userTile, true);
        FillAround(userTile);
    }

    void FillAround(TileLocation centre)
    {
        // With radius 2 this covers a 5 by 5 square, 25 cells, centred on the given cell.
        for (int x = centre.x - radius; x <= centre.x + radius; x++)
        {
            for (int z = centre.z - radius; z <= centre.z + radius; z++)
            {
                TileLocation location = new TileLocation(x, z);
                if (!tiles.ContainsKey(location))
                {
                    PlaceTile(location, false);
                }
            }
        }
    }

    /// <summary>
    /// Picks at random among the fitting tiles; the cell stays empty when none fits.
    /// </summary>
    void PlaceTile(TileLocation location, bool startTile)
    {
        TileData north, south, east, west;
        tiles.TryGetValue(new TileLocation(location.x, location.z + 1), out north);
        tiles.TryGetValue(new TileLocation(location.x, location.z - 1), out south);
        tiles.TryGetValue(new TileLocation(location.x + 1, location.z), out east);
        tiles.TryGetValue(new TileLocation(location.x - 1, location.z), out west);

        List<TileData> fitting = new List<TileData>();
        foreach (TileData tile in tileSet)
        {
            // Each neighbour's facing side is passed, e.g. a west neighbour with eastRoads 2 gives
            // west = 2, so only tiles with westRoads 2 fit.
            if (TileFits(startTile,
                north == null ? -1 : north.southRoads,
                south == null ? -1 : south.northRoads,
                east == null ? -1 : east.westRoads,
                west == null ? -1 : west.eastRoads,
                tile))
            {
                fitting.Add(tile);
            }
        }
        if (fitting.Count == 0)
        {
            return;
        }

        GameObject tileObject = new GameObject("Tile " + location.x + "," + location.z);
        tileObject.transform.parent = transform;
        tileObject.transform.position = TilePosition(location);

        // Integer Random.Range leaves out the upper bound, so any index from 0 to Count-1 can be
        // chosen.
        tiles.Add(location, fitting[Random.Range(0, fitting.Count)]);
        tileObjects.Add(location, tileObject);
    }
}
