using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Alternative layout of the starter offer that reads its price and IAP from the linked
/// StarterPackScreen.
/// </summary>
public class StarterPackScreen_Newspaper : MonoBehaviour
{
    [SerializeField] private StarterPackScreen sps;
    [SerializeField] private TextMeshProUGUI oldPriceText;
    [SerializeField] private TextMeshProUGUI newPriceText;
    [SerializeField] private TextMeshProUGUI timerText;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Call on Enable
    /// 1. Update the prices
    /// 2. Run coroutine for the countdown
    /// </summary>
    private void OnEnable()
    {
        // sps.IAPDetails must be non-null by the time this enables, otherwise this throws.
        newPriceText.text = sps.IAPDetails.Price;

        string price = sps.IAPDetails.Price;
        float priceValue = 0.0f;
        // Same price rule as StarterPackScreen: the first character is the symbol, and the old
        // price is shown at ten times the real value.
        if (float.TryParse(price.Remove(0, 1), out priceValue))
        {
            priceValue *= 10.0f;
            oldPriceText.text = price.Remove(1) + priceValue.ToString("#,##0.00");
        }

        // Countdown - How long the offer is avaliable
        StartCoroutine(Countdown());
    }

    /// <summary>
    /// Update the Timer based off the Starter Pack DateTime value
    /// </summary>
    IEnumerator Countdown()
    {
        System.DateTime startDate = SaveData.StarterPackStartDate;
        System.DateTime endDate = startDate.AddHours(24.0d);
        // The loop ends once the object is inactive; re-enabling it starts a fresh coroutine from
        // OnEnable.
        while (gameObject.activeInHierarchy)
        {
            System.TimeSpan ts = endDate - System.DateTime.Now;
            timerText.text = string.Format("{0}:{1}:{2}", ts.Hours.ToString("##00"), ts.Minutes.ToString("##00"), ts.Seconds.ToString("##00"));
            yield return null;
        }
    }

    /// <summary>
    /// Purchase the Starter Pack
    /// </summary>
    public void StarterPack_OnClick()
    {
        PluginInterface.BillingInstance.RequestPurchase(sps.IAPDetails);
    }
}
