using System;
using UnityEngine;

/// <summary>
/// Reads the tile set from the level data file under Resources that the subclass names.
/// </summary>
public abstract class TileLoader : MonoBehaviour
{
    [Serializable]
    class TileSet
    {
        public TileData[] tiles;
    }

    protected abstract string GetJSONFILE();

    public TileData[] LoadTiles()
    {
        TextAsset json = Resources.Load<TextAsset>(GetJSONFILE());
        return JsonUtility.FromJson<TileSet>(json.text).tiles;
    }
}
