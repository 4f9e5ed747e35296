using UnityEngine;

/// <summary>
/// A piece of a building, measured in world units.
/// </summary>
public class BuildingPiece : MonoBehaviour
{
    public float width = 10f;
    public float depth = 10f;
    public float height = 10f;

    public float GetWidth()
    {
        return width;
    }

    public float GetDepth()
    {
        return depth;
    }

    public float GetHeight()
    {
        return height;
    }
}
