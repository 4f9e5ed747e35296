/*
 * Offers three locked characters to try out. SetUp destroys the models from the last call and
 * builds a candidate list of locked prefabs, leaving out locked dragons. It also gathers a
 * preferred list tied to the environment that has no best score yet, then fills three slots and
 * places each model under its own camera. Each Try button starts a three-play trial of its slot's
 * character and restarts the game. The camera holder is active only while the panel is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TryCharacterPanel : MonoBehaviour
{
    public GameController gameRoot;

    public Camera[] viewCamera;
    public GameObject cameraHolder;

    public GameObject rayBlock;
    public GameObject closeBtn;

    public GameObject try1;
    public GameObject try2;
    public GameObject try3;

    /// <summary>
    /// The slot arrays line up with viewCamera by index 0 to 2. currentSlots keeps the spawned
    /// models so the next SetUp can destroy them, and characterIds keeps each slot's
    /// unlockReferenceName for the Try buttons.
    /// </summary>
    private PlayerController[] currentSlots = new PlayerController[3];
    private string[] characterIds = new string[3];

    void OnEnable()
    {
        cameraHolder.SetActive(true);
    }

    void OnDisable()
    {
        cameraHolder.SetActive(false);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void SetUp(bool enableRayBlock = false)
    {
        // The close button and the ray blocker share one flag, so they are always shown or hidden
        // together.
        closeBtn.SetActive(enableRayBlock);
        rayBlock.SetActive(enableRayBlock);

        for (int i = 0; i < currentSlots.Length; i++)
        {
            if (currentSlots[i] != null)
            {
                Destroy(currentSlots[i].gameObject);
                currentSlots[i] = null;
            }
        }

        List<PlayerController> chars = new List<PlayerController>();
        List<string> ids = new List<string>();
        List<string> preferredIds = new List<string>();

        PlayerController[] prefabs = gameRoot.GetCharacterPrefabs(); //Check if unlocked

        //Normal Characters
        for (int i = 1; i < prefabs.Length; i++)
        {
            // Candidates are locked prefabs from index 1 onward. CanShowDragon removes any dragon
            // that is still locked.
            if (!SaveData.CharacterUnlocked(prefabs[i].unlockReferenceName) && CanShowDragon(prefabs[i]))
            {
                chars.Add(prefabs[i]);
                ids.Add(prefabs[i].unlockReferenceName);
            }
        }

        //Special Character Check - Day 2 Offer
        if (SaveData.BestPumpkinScore == 0)
        {
            // Only one preferred list is built, and pumpkins win: with no pumpkin score, locked
            // prefabs that CanSpawnPumpkins are preferred; otherwise, with no medieval score,
            // locked FANTASY prefabs are. These scans start at index 0.
            for (int i = 0; i < prefabs.Length; i++)
            {
                if (!SaveData.CharacterUnlocked(prefabs[i].unlockReferenceName) && prefabs[i].CanSpawnPumpkins)
                {
                    preferredIds.Add(prefabs[i].unlockReferenceName);
                }
            }
        }
        else if (SaveData.BestMedievalScore == 0)
        {
            for (int i = 0; i < prefabs.Length; i++)
            {
                if (!SaveData.CharacterUnlocked(prefabs[i].unlockReferenceName) && prefabs[i].environment == PlayerController.Environment.FANTASY)
                {
                    preferredIds.Add(prefabs[i].unlockReferenceName);
                }
            }
        }

        // Each slot starts from a random index into the remaining candidates. Slot i switches to
        // preferredIds[i] when that id exists and is still in ids; if the id was filtered out, the
        // random pick stays. For example, with preferred {A, B}, slot 0 gets A, slot 1 gets B, and
        // slot 2 is random with try3 hidden. The loop expects at least three candidates.
        for (int i = 0; i < 3; i++)
        {
            int charIndex = Random.Range(0, chars.Count);
            if (i == 0 && preferredIds.Count > 0)
            {
                string pid = preferredIds[0];
                int index = ids.IndexOf(pid);

                if (index != -1)
                {
                    charIndex = index;
                }
            }
            else if (i == 1 && preferredIds.Count > 1)
            {
                string pid = preferredIds[1];
                int index = ids.IndexOf(pid);

                if (index != -1)
                {
                    charIndex = index;
                }
            }
            else if (i == 2 && preferredIds.Count > 2)
            {
                string pid = preferredIds[2];
                int index = ids.IndexOf(pid);

                if (index != -1)
                {
                    charIndex = index;
                }
            }
            else if (i == 2 && preferredIds.Count == 2)
            {
                try3.SetActive(false);
            }

            // chars and ids are removed at the same index to keep them aligned, and characterIds
            // is written before the ids entry goes, so no character appears twice.
            PlayerController character = Instantiate<PlayerController>(chars[charIndex]);
            chars.RemoveAt(charIndex);
            currentSlots[i] = character;
            characterIds[i] = ids[charIndex];
            ids.RemoveAt(charIndex);

            if (character.rampageColorChange)
            {
                // Characters with rampageColorChange have their material's shader replaced by a
                // tint shader looked up by name.
                character.material.shader = Shader.Find("TorriRo/Mobile/DiffuseTint");
            }

            // Each model sits in front of its slot's camera, 4.5 units ahead and 1.25 below, and
            // its whole hierarchy is moved to layer 19.
            character.transform.parent = viewCamera[i].transform;
            character.transform.localPosition = new Vector3(0.0f, -1.25f, 4.5f);
            // The 0.1 scale is applied at the end of the frame by the coroutine, not here.
            StartCoroutine(SetScaleNextFrame(character.transform));
            character.transform.Rotate(5, 160, 0);
            SetLayerRecursively(character.gameObject, 19);
        }

    }

    IEnumerator SetScaleNextFrame(Transform trans)
    {
        yield return new WaitForEndOfFrame();
        trans.localScale = new Vector3(0.1f, 0.1f, 0.1f);
    }

    //Added this function using the offical Unity Forums https://answers.unity.com/questions/343632/recursively-change-a-gameobjects-layer.html
    void SetLayerRecursively(GameObject obj, int newLayer)
    {
        // Walks depth first, setting this object's layer and then every descendant's.
        obj.layer = newLayer;

        foreach (Transform child in obj.transform)
        {
            SetLayerRecursively(child.gameObject, newLayer);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    public void Try1_OnClick()
    {
        // All three Try handlers differ only in slot: button n uses characterIds[n-1], sets a
        // trial of 3, restarts the game and logs the trial event.
        GameData.InTrial = true;
        GameData.TrialCount = 3;
        GameData.TrialCharacter = characterIds[0];
        MenuManager.Instance.RestartGame();
        PluginInterface.GoogleAnalyticsInstance.LogEvent("Trial", GameData.TrialCharacter, string.Empty, 0);
    }

    public void Try2_OnClick()
    {
        GameData.InTrial = true;
        GameData.TrialCount = 3;
        GameData.TrialCharacter = characterIds[1];
        MenuManager.Instance.RestartGame();
        PluginInterface.GoogleAnalyticsInstance.LogEvent("Trial", GameData.TrialCharacter, string.Empty, 0);
    }

    public void Try3_OnClick()
    {
        GameData.InTrial = true;
        GameData.TrialCount = 3;
        GameData.TrialCharacter = characterIds[2];
        MenuManager.Instance.RestartGame();
        PluginInterface.GoogleAnalyticsInstance.LogEvent("Trial", GameData.TrialCharacter, string.Empty, 0);
    }

    private bool CanShowDragon(PlayerController monster)
    {
        // Returns false only when the monster's unlock name is among the monthly event's dragon
        // names and it is still locked. Non-dragons and unlocked dragons return true.
        string[] dragons = MenuManager.Instance.monthlyEvent.dragonUnlockRefNames;

        foreach (string dragon in dragons)
        {
            if(dragon == monster.unlockReferenceName)
            {
                if(!SaveData.CharacterUnlocked(monster.unlockReferenceName))
                {
                    return false;
                }
            }
        }

        return true;
    }
}
