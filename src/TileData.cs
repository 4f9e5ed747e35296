using System;

/// <summary>
/// One tile of a level data file. Each side holds the road code that a neighbour's facing side must
/// match.
/// </summary>
[Serializable]
public class TileData
{
    public int northRoads;
    public int southRoads;
    public int eastRoads;
    public int westRoads;
    public bool isStartTile;
}
