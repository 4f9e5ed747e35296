/*
 * A pickup that spins each time IsCollected is called and checks whether the player is within 8
 * units horizontally. If so, it credits SaveData with one coin, or two with the doubler, and plays
 * the coin sound.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

    public bool Collected;
    public bool spin = true;

    public bool IsCollected(Vector3 playerLocation) {
        if(spin) {
            transform.Rotate(new Vector3(0f, 180f * Time.deltaTime, 0f));
        }

        Vector3 pos = transform.position - playerLocation;
        // Height is ignored, so a player 7 units away horizontally but far above or below still
        // collects it.
        pos.y = 0f;
        float dist = pos.magnitude;
        if (dist < 8f)
        {
            if (GameData.CoinDoubler)
            {
                SaveData.Coins += 2;
            }
            else
            {
                SaveData.Coins++;
            }
            AudioManager.Instance.PlaySound(AudioManager.Instance.coinSound);
            return true;
        }
        return false;
    }

}
