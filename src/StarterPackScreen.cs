using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Timed offer that unlocks three characters in one purchase; Manager holds the most recently
/// awakened instance.
/// </summary>
public class StarterPackScreen : MonoBehaviour
{
    public static StarterPackScreen Manager;

    [Header("IAPs")]
    public string char1UnlockReferenceName;
    public string char2UnlockReferenceName;
    public string char3UnlockReferenceName;
    public string unlockReferenceName;
    public string purchaseReferenceName;

    public AVInAppID IAPDetails;

    [Header("Other")]
    [SerializeField] private CharacterSelectScreen charSelect;
    [SerializeField] private GameObject[] thingsToDisable;
    [SerializeField] private GameObject[] monsters;
    [SerializeField] private TextMeshProUGUI oldPriceText;
    [SerializeField] private TextMeshProUGUI newPriceText;
    [SerializeField] private Transform characterHolder;
    [SerializeField] private TextMeshProUGUI countdownText;
    private float oldPrice = -1, newPrice = -1;

    public bool SetUpStartPackIAP { get; private set; }

    void Awake()
    {
        Manager = this;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// True only while at least one of the three characters is still locked, the offer is within
    /// its first 24 hours, the IAP hook is registered and at least 270 seconds (4.5 minutes) have
    /// been counted.
    /// </summary>
    public bool StarterDealActive()
    {
        if ((!SaveData.CharacterUnlocked(char1UnlockReferenceName) || !SaveData.CharacterUnlocked(char2UnlockReferenceName) || !SaveData.CharacterUnlocked(char3UnlockReferenceName)) &&
            SaveData.StarterPackTimer.TotalHours <= 24 && SetUpStartPackIAP && SaveData.SecondsToShowStarterPack >= 270 /*4.5mins*/)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Set up the In App Purchases, find the correct Item And find the correct price
    /// </summary>
    public void SetUpIAP()
    {
        if (IAPDetails == null)
        {
            for (int i = 0; i < AVAppConstants.InAppPurchases.Length; i++)
            {
                if (AVAppConstants.InAppPurchases[i].AndroidID.Equals(IAPDetails.AndroidID))
                {
                    IAPDetails = AVAppConstants.InAppPurchases[i];
                }
            }
        }

        // Subscribing adds a handler each time SetUpIAP runs, so repeated calls would fire
        // InAppBoughtFunction more than once per purchase.
        if (IAPDetails != null)
        {
            // SetUpStartPackIAP gates StarterDealActive, so the offer never shows until a purchase
            // handler is attached.
            IAPDetails.OnBought += InAppBoughtFunction;
            SetUpStartPackIAP = true;
        }
        else
        {
            Debug.Log("AV IAP No IAP for Starter Pack");
        }
    }

    /// <summary>
    /// Runs if the Special IAP has been bought
    /// </summary>
    void InAppBoughtFunction()
    {
        // All three are unlocked first, so the bought-character screens that follow see them as
        // owned.
        SaveData.UnlockCharacter(char1UnlockReferenceName);
        SaveData.UnlockCharacter(char2UnlockReferenceName);
        SaveData.UnlockCharacter(char3UnlockReferenceName);
        MenuManager.Instance.ShowBoughtCharacterScreen(char1UnlockReferenceName, false);
        MenuManager.Instance.ShowBoughtCharacterScreen(char2UnlockReferenceName, false);
        MenuManager.Instance.ShowBoughtCharacterScreen(char3UnlockReferenceName, false);
    }

    /// <summary>
    /// Counts down to 24 hours after the saved start date, refreshing every frame until the object
    /// is deactivated.
    /// </summary>
    IEnumerator Countdown()
    {
        System.DateTime startDate = SaveData.StarterPackStartDate;
        System.DateTime endDate = startDate.AddHours(24.0d);
        while (gameObject.activeInHierarchy)
        {
            System.TimeSpan ts = endDate - System.DateTime.Now;
            // Only the Hours component is shown, so the display never exceeds 23; once the
            // deadline passes, the parts turn negative.
            countdownText.text = string.Format("{0}:{1}:{2}", ts.Hours.ToString("##00"), ts.Minutes.ToString("##00"), ts.Seconds.ToString("##00"));
            yield return null;
        }
    }

    /// <summary>
    /// Purchase the Starter Pack
    /// </summary>
    public void BuyOnClick()
    {
        PluginInterface.BillingInstance.RequestPurchase(IAPDetails);
    }

    /// <summary>
    /// Calls on Enable
    /// 1. Disable all objects under thingsToDisable
    /// 2. Update the prices
    /// 3. Start Count Down
    /// 4. Loop to create 3 Monsters for the offer
    /// 5. Align the models trying to be as similar as possible to the monthly event screen
    /// </summary>
    private void OnEnable()
    {
        // OnEnable expects IAPDetails to be set and monsters to hold at least three prefabs, since
        // it indexes spawned[0] to spawned[2].
        if (thingsToDisable.Length > 0)
        {
            foreach (GameObject g in thingsToDisable)
            {
                g.SetActive(false);
            }
        }

        // Update the prices
        newPriceText.text = IAPDetails.Price;
        string price = IAPDetails.Price;
        float priceValue = 0.0f;
        // The first character of the price string is taken as the currency symbol, and the rest is
        // parsed as a number. The struck-through old price is ten times the real one: "$4.99"
        // shows "$49.90". A multi-character or trailing symbol fails to parse, and the old price
        // is left unchanged.
        if (float.TryParse(price.Remove(0, 1), out priceValue))
        {
            priceValue *= 10.0f;
            oldPriceText.text = price.Remove(1) + priceValue.ToString("#,##0.00");
        }

        // Countdown - How long the offer is avaliable
        StartCoroutine(Countdown());

        //Character offered Setup
        foreach (Transform child in characterHolder) //REMOVE OLD CHARACTERS
        {
            // Destroy is deferred to the end of the frame, so the old models are still children
            // while the new ones are added.
            Destroy(child.gameObject);
        }

        List<GameObject> spawned = new List<GameObject>();
        for (int i = 0; i < monsters.Length; i++)
        {
            spawned.Add(Instantiate(monsters[i]));
        }

        foreach (GameObject g in spawned)
        {
            // Translate moves in world space, and it runs before localPosition is set below; the
            // localPosition assignments then overwrite that offset.
            g.transform.parent = characterHolder.transform;
            g.transform.Translate(0, -1, 0);
            g.transform.localRotation = Quaternion.Euler(0, 180, 0);
            g.transform.localScale = new Vector3(.1f, .1f, .1f);
            // Layer 19 is applied to every child, so whichever camera renders that layer picks up
            // the whole model.
            SetLayerRecursively(g.gameObject, 19);
        }

        // The left character is scaled to 0.075 instead of 0.1. The slots sit 2.8 units apart, at
        // x = -2.8, 0 and 2.8.
        spawned[0].transform.localScale = new Vector3(0.075f, 0.075f, 0.075f);
        spawned[0].transform.localPosition = new Vector3(-2.8f, 0, 1);
        spawned[1].transform.localPosition = new Vector3(0, 0, 1);
        spawned[2].transform.localPosition = new Vector3(2.8f, 0, 1);

        //change background colour
        Color orange = new Color();
        // This starts the character-select background blending from its current colour toward
        // orange; colorTime 0 restarts the blend.
        if (ColorUtility.TryParseHtmlString("#ff7a2d", out orange))
        {
            charSelect.fromColor = charSelect.background.color;
            charSelect.targetColor = orange;
            charSelect.colorTime = 0;
        }
    }

    /// <summary>
    /// Calls on Disable
    /// 1. Enable all objects under thingsToDisable but the character button groups
    /// 2. Remove the offered characters
    /// </summary>
    private void OnDisable()
    {
        if (thingsToDisable.Length > 0)
        {
            foreach (GameObject g in thingsToDisable)
            {
                if (g.transform.name != "character buttons" && g.transform.name != "special character buttons")
                {
                    g.SetActive(true);
                }
            }
        }

        foreach (Transform child in characterHolder) //REMOVE OLD CHARACTERS
        {
            if (child.gameObject != null)
            {
                Destroy(child.gameObject);
            }
        }
    }

    //Added this function using the offical Unity Forums https://answers.unity.com/questions/343632/recursively-change-a-gameobjects-layer.html
    void SetLayerRecursively(GameObject obj, int newLayer)
    {
        obj.layer = newLayer;

        foreach (Transform child in obj.transform)
        {
            SetLayerRecursively(child.gameObject, newLayer);
        }
    }
}
