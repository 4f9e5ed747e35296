/*
 * Extends the world manager for the fantasy levels. Each override calls the base version first,
 * then drives the inherited vehicleManager using the inherited tiles, the user's tile location
 * from GameController and the player's position. Every update also animates two shared materials.
 * TileFits replaces the base edge-matching rule with one that swaps the codes 4 and 5 before
 * comparing.
 */
using UnityEngine;

public class FantasyWorldManager : WorldManager
{
    /// <summary>
    /// Both materials are recolored every frame in MyUpdate, which changes every renderer that
    /// shares them.
    /// </summary>
    public Material red;

    public Material blue;

    public override void SetUp(bool firstSetup, GameController gc, PlayerController playerController)
    {
        base.SetUp(firstSetup, gc, playerController);
        TileLocation userTileLocation = gc.GetUserTileLocation();
        // The final flag is the inverse of CanSpawnPumpkins.
        vehicleManager.SpawnStartingVehicles(tiles, userTileLocation, playerController.transform.position, !playerController.CanSpawnPumpkins);
    }

    public override void Restart(PlayerController playerController)
    {
        base.Restart(playerController);

        vehicleManager.ClearAllCars();
    }
    public override void MyUpdate(bool inGame, GameController gc, PlayerController playerController)
    {
        base.MyUpdate(inGame, gc, playerController);
        TileLocation userTileLocation = gc.GetUserTileLocation();
        vehicleManager.MyUpdate(tiles, userTileLocation, playerController.transform.position, GameData.threatLevel, playerController.GetControllerTransform(), !playerController.CanSpawnPumpkins, !playerController.CanSpawnPumpkins, playerController.CanSpawnPumpkins);
        // Abs(Sin(t*4)) runs from 0 to 1 and back every π/4 s (about 0.79 s). At 0, red shows red
        // and blue shows blue; at 1 the two are swapped, so they always show opposite colors.
        red.color = Color.Lerp(Color.red, Color.blue, Mathf.Abs(Mathf.Sin(Time.time * 4)));
        blue.color = Color.Lerp(Color.blue, Color.red, Mathf.Abs(Mathf.Sin(Time.time * 4)));
    }

    /// <summary>
    /// A side value of -1 means no constraint. On each side 4 and 5 are swapped before comparing,
    /// so a neighbour's 5 matches a tile edge of 4 and a 4 matches 5; other values must match
    /// exactly. When startTile is true, the tile must also be a start tile.
    /// </summary>
    public override bool TileFits(bool startTile, int north, int south, int east, int west, TileData newTile)
    {
        if (north == 5)
        {
            north = 4;
        }
        else if (north == 4)
        {
            north = 5;
        }

        if (east == 5)
        {
            east = 4;
        }
        else if (east == 4)
        {
            east = 5;
        }

        if (south == 5)
        {
            south = 4;
        }
        else if (south == 4)
        {
            south = 5;
        }

        if (west == 5)
        {
            west = 4;
        }
        else if (west == 4)
        {
            west = 5;
        }

        if (north == -1 || newTile.northRoads == north)
        {
            if (south == -1 || newTile.southRoads == south)
            {
                if (east == -1 || newTile.eastRoads == east)
                {
                    if (west == -1 || newTile.westRoads == west)
                    {
                        if (!startTile || newTile.isStartTile)
                        {
                            return true;
                        }
                    }
                }
            }
        }


        return false;
    }
}
