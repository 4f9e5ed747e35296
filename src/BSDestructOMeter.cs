/*
 * Fills a UI bar from Smack's destruction amount on each smack; 50 damage gives a fill of 0.5, and
 * 100 fills it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BSDestructOMeter : MonoBehaviour
{
    [SerializeField]
    Smack smack = default;
    [SerializeField]
    Image fill = default;

    private void Start()
    {
        smack.Smacked += IncreaseFill;
    }
    private void Update()
    {

    }
    private void IncreaseFill(int damageSteps)
    {
        fill.fillAmount = ((float)smack.destructionAmount) / 100;
    }
}
