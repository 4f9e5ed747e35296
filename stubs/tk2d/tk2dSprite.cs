// Stand-in for the 2D Toolkit sprite: a colour and the current sprite of its collection, draws nothing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public tk2dSpriteCollectionData Collection;
    public int spriteId;
    public Color color = Color.white;

    public tk2dSpriteDefinition CurrentSprite
    {
        get { return Collection.spriteDefinitions[spriteId]; }
    }

    public void SetSprite(int newSpriteId)
    {
        spriteId = newSpriteId;
    }

    // An unknown name logs an error and keeps the current sprite.
    public void SetSprite(string spriteName)
    {
        int id = Collection.GetSpriteIdByName(spriteName);
        if (id < 0)
        {
            Debug.LogError("SetSprite: no sprite named " + spriteName + " in the collection");
            return;
        }
        spriteId = id;
    }
}
