/*
 * Adds coins to the saved total at once, then animates one coin image per coin flying to the score
 * icon. The on-screen counter rises only as each coin arrives. It listens to Smack's Coin event,
 * which it subscribes to in Start.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BSCoins : MonoBehaviour
{
    [SerializeField]
    TMP_Text coinText = default;
    [SerializeField]
    Image coinImage = default;
    [SerializeField]
    Image coinScoreImage = default;
    [SerializeField]
    Smack smack = default;

    int currentCoin;
    private void Start()
    {
        smack.Coin += CollectCoin;
    }
    private void Update()
    {

    }
    public void CollectCoin(int coins)
    {
        SaveData.Coins += coins;
        StartCoroutine(Coin(coins));
    }

    IEnumerator Coin(int coins)
    {
        // Coins spawn 0.1 seconds apart; for 3 coins the last one leaves after 0.2 seconds.
        for (int i = 0; i < coins; i++)
        {
            Image clone = Instantiate(coinImage, coinImage.transform.parent);
            StartCoroutine(CoinLerp(clone));
            yield return new WaitForSeconds(0.1f);
        }
    }

    IEnumerator CoinLerp(Image coin)
    {
        Vector2 startPos = Vector2.zero;
        coin.rectTransform.localPosition = startPos;
        coin.gameObject.SetActive(true);
        var coinPos = coin.transform.position;
        var endPos = coinScoreImage.transform.position;
        float t = 0;
        float timeAllowed = 0.3f;
        while (t < timeAllowed)
        {
            t += Time.deltaTime;
            coin.transform.position = Vector3.Slerp(coinPos, endPos, t / timeAllowed);
            yield return null;
        }
        // The displayed count trails SaveData.Coins until every flight has finished, since it only
        // increases here.
        currentCoin++;
        coinText.text = ": " + currentCoin;
        BSAudio.PlayCoin();
        coin.gameObject.SetActive(false);
        Destroy(coin.gameObject);
    }
}
