/*
 * Overrides GetJSONFILE to supply the fantasy level-data path to TileLoader.
 */
using UnityEngine;

public class FantasyTileLoader : TileLoader
{
    protected override string GetJSONFILE()
    {
        return "JSON/LevelDataFantasy";
    }
}
