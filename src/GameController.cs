using System;
using UnityEngine;

/// <summary>
/// Holds the character prefabs and the two worlds. One character is spawned at a time, and only the
/// world of its environment is active.
/// </summary>
public class GameController : MonoBehaviour
{
    public Camera gameCamera;

    // The first prefab is the default character.
    public PlayerController[] characterPrefabs;

    public WorldManager cityWorld;
    public FantasyWorldManager fantasyWorld;

    PlayerController player;
    WorldManager currentWorld;
    float starterPackTime = 0f;

    public PlayerController[] GetCharacterPrefabs()
    {
        return characterPrefabs;
    }

    /// <summary>
    /// Matches the purchase or the unlock name; an unknown id gives the default character.
    /// </summary>
    public PlayerController GetCharacterPrefabForId(string id)
    {
        for (int i = 0; i < characterPrefabs.Length; i++)
        {
            if (characterPrefabs[i].purchaseReferenceName == id || characterPrefabs[i].unlockReferenceName == id)
            {
                return characterPrefabs[i];
            }
        }
        return characterPrefabs[0];
    }

    public void SetUp(bool firstSetup)
    {
        // The flag is written directly: SaveData.CharactersUnlocked already counts the default
        // character, so UnlockCharacter would count it twice.
        PlayerPrefs.SetInt("CharacterUnlocked" + characterPrefabs[0].unlockReferenceName, 1);

        SpawnCharacter();
        SetUpWorld(firstSetup);
    }

    /// <summary>
    /// In game, play time is counted, and whole seconds go toward showing the starter pack until
    /// SaveData.STSSP is reached, which starts the offer's clock.
    /// </summary>
    public void MyUpdate(bool inGame)
    {
        currentWorld.MyUpdate(inGame, this, player);

        if (inGame)
        {
            SaveData.GameTime += Time.deltaTime;

            if (SaveData.SecondsToShowStarterPack < SaveData.STSSP)
            {
                starterPackTime += Time.deltaTime;
                if (starterPackTime >= 1f)
                {
                    int seconds = (int)starterPackTime;
                    starterPackTime -= seconds;
                    SaveData.SecondsToShowStarterPack = Mathf.Min(SaveData.SecondsToShowStarterPack + seconds, SaveData.STSSP);
                    if (SaveData.SecondsToShowStarterPack == SaveData.STSSP)
                    {
                        SaveData.StarterPackStartDate = DateTime.Now;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A new run with the trial or current character, in a fresh world.
    /// </summary>
    public void Restart()
    {
        WorldManager previousWorld = currentWorld;
        SpawnCharacter();
        if (WorldOf(player) == previousWorld)
        {
            currentWorld.Restart(player);
        }
        else
        {
            SetUpWorld(false);
        }
    }

    /// <summary>
    /// Swaps in the character now chosen; the world is set up again only when its environment
    /// changes.
    /// </summary>
    public void ChangeCurrentMonster()
    {
        WorldManager previousWorld = currentWorld;
        SpawnCharacter();
        if (WorldOf(player) != previousWorld)
        {
            SetUpWorld(false);
        }
    }

    public TileLocation GetUserTileLocation()
    {
        Vector3 pos = player.transform.position;
        return new TileLocation(Mathf.RoundToInt(pos.x / WorldManager.TileSize), Mathf.RoundToInt(pos.z / WorldManager.TileSize));
    }

    void SpawnCharacter()
    {
        if (player != null)
        {
            Destroy(player.gameObject);
        }
        string id = GameData.InTrial ? GameData.TrialCharacter : SaveData.CurrentCharacter;
        player = Instantiate(GetCharacterPrefabForId(id), transform);
    }

    WorldManager WorldOf(PlayerController playerController)
    {
        if (playerController.environment == PlayerController.Environment.FANTASY)
        {
            return fantasyWorld;
        }
        return cityWorld;
    }

    void SetUpWorld(bool firstSetup)
    {
        currentWorld = WorldOf(player);
        cityWorld.gameObject.SetActive(currentWorld == cityWorld);
        fantasyWorld.gameObject.SetActive(currentWorld == fantasyWorld);
        currentWorld.SetUp(firstSetup, this, player);
    }
}
