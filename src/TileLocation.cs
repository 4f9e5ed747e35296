/// <summary>
/// A cell of the tile grid. North is +z and east is +x.
/// </summary>
public class TileLocation
{
    public int x;
    public int z;

    public TileLocation(int x, int z)
    {
        this.x = x;
        this.z = z;
    }

    public override bool Equals(object obj)
    {
        TileLocation other = obj as TileLocation;
        return other != null && other.x == x && other.z == z;
    }

    public override int GetHashCode()
    {
        return x * 397 ^ z;
    }
}
