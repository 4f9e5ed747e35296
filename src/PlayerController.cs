using UnityEngine;

/// <summary>
/// Sits on each character prefab and holds what the menus show and sell for that character.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public enum Rarity
    {
        COMMON,
        RARE,
        EXOTIC,
        EPIC,
        LEGENDARY
    }

    public enum Environment
    {
        CITY,
        FANTASY
    }

    public AVInAppID IAPDetails;
    public Rarity rarity;
    public Environment environment;

    public string purchaseReferenceName;
    public string unlockReferenceName;
    public string characterName;
    public string[] characterSelectLines = new string[0];
    public Vector3 characterSelectRotation;

    public Material material;
    public bool rampageColorChange;

    // Characters that come free with this one.
    public PlayerController[] alsoUnlocks = new PlayerController[0];

    public bool timeLimited;
    public int durationDays;
    public Vector2 startDate;
    public bool inWebGLDISTRIBUTABLE;
    public bool inWebGLOURS;

    public bool CanSpawnPumpkins;

    public string GetRarity()
    {
        switch (rarity)
        {
            case Rarity.RARE:
                return "Rare";
            case Rarity.EXOTIC:
                return "Exotic";
            case Rarity.EPIC:
                return "Epic";
            case Rarity.LEGENDARY:
                return "Legendary";
        }
        return "Common";
    }

    public Transform GetControllerTransform()
    {
        return transform;
    }

    /// <summary>
    /// Set once the character's button on the select screen has been pressed.
    /// </summary>
    public bool Previewed()
    {
        return PlayerPrefs.GetInt("Previewed " + unlockReferenceName, 0) == 1;
    }
}
