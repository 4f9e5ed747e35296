// Stand-in for 2D Toolkit sprite collection data: the sprite definitions a sprite picks from by id or name.
public class tk2dSpriteCollectionData
{
    public tk2dSpriteDefinition[] spriteDefinitions;

    public tk2dSpriteCollectionData(params string[] spriteNames)
    {
        spriteDefinitions = new tk2dSpriteDefinition[spriteNames.Length];
        for (int i = 0; i < spriteNames.Length; i++)
        {
            spriteDefinitions[i] = new tk2dSpriteDefinition { name = spriteNames[i] };
        }
    }

    // -1 when the collection has no sprite of that name.
    public int GetSpriteIdByName(string name)
    {
        for (int i = 0; i < spriteDefinitions.Length; i++)
        {
            if (spriteDefinitions[i].name == name) return i;
        }
        return -1;
    }
}
