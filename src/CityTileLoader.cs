/// <summary>
/// Overrides GetJSONFILE so the TileLoader base gets the city level-data path.
/// </summary>
public class CityTileLoader : TileLoader
{
    protected override string GetJSONFILE()
    {
        return "JSON/LevelDataCity";
    }
}
