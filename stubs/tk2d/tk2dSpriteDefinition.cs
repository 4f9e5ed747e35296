// Stand-in for a 2D Toolkit sprite definition: one named sprite of a collection.
public class tk2dSpriteDefinition
{
    public string name;
}
