/*
 * On each smack the bank squashes to 0.96 width and depth while rising 0.5 units, then returns;
 * each half takes 0.1 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BankWobble : MonoBehaviour
{
    [SerializeField]
    private Smack smack = default;
    IEnumerator wobble;
    Vector3 startPos;
    Vector3 upPos;
    Vector3 squeezed;
    public BankWobble()
    {
    }

    void Start()
    {
        startPos = transform.localPosition;
        // Positions are captured in Start, so the wobble always returns to where the bank sat at
        // that moment.
        upPos = new Vector3(startPos.x, startPos.y + 0.5f, startPos.z);        
        squeezed = new Vector3(0.96f, 1, 0.96f);
        smack.Smacked += Wobble;
    }
    private void Update()
    {

    }

    /// <summary>
    /// A running wobble is stopped first so only one coroutine drives the transform. The new one
    /// restarts from full scale and the start position, so rapid taps snap back rather than stack.
    /// </summary>
    private void Wobble(int damage)
    {
        if(wobble != null)
        {
            StopCoroutine(wobble);
            wobble = null;
        }
        wobble = Wob();
        StartCoroutine(wobble);
    }

    IEnumerator Wob()
    {
        float t = 0;
        float timeAllowed = 0.1f;
        while(t < timeAllowed)
        {
            t += Time.deltaTime;
            transform.localScale = Vector3.Lerp(Vector3.one, squeezed, t / timeAllowed);
            transform.localPosition = Vector3.Lerp(startPos, upPos, t / timeAllowed);
            yield return null;
        }
        t = 0;
        while(t < timeAllowed)
        {
            t += Time.deltaTime;
            transform.localScale = Vector3.Lerp(squeezed, Vector3.one, t / timeAllowed);
            transform.localPosition = Vector3.Lerp(upPos, startPos, t / timeAllowed);
            yield return null;
        }
    }
}
