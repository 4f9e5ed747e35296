/*
 * Moves the camera, car, robbers and police cars between fixed local coordinates. It plays the
 * opening fly-in, the robbers' getaway after the bank is smashed, and the arrival of two police
 * cars. Each movement is its own coroutine that interpolates over a timed loop, and some chain
 * into others: the car's drive spawns the robbers, and the last getaway robber starts the car's
 * exit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class BSOpenSequence : MonoBehaviour
{
    [SerializeField]
    Smack smack = default;
    [SerializeField]
    GameObject cam = default;
    [SerializeField]
    GameObject car = default;
    [SerializeField]
    GameObject robber = default;
    [SerializeField]
    GameObject cop1 = default, cop2 = default;

    Vector3 camPlayPos = new Vector3(-68.3f, -7.8f, 229.98f);
    Vector3 camPlayRot = new Vector3(-12.244f, 126.3812f, 0);

    Vector3 camStartPos = new Vector3(-99.48f, 12.42f, 207.75f);
    Vector3 camStartRot = new Vector3(11.78421f, 81.3f, 0);

    Vector3 carStartPos = new Vector3(-54.42f, -10.73f, 275.38f);
    Vector3 carEndPos = new Vector3(-54.42f, -10.73f, 203.0f);

    Vector3 carStartRot = Vector3.zero;
    Vector3 carEndRot = new Vector3(0, 180, 0);

    Vector3 robberStartPos = new Vector3(-53.32f, -10.74f, 203.36f);
    Vector3 robberEndPos = new Vector3(-47.35f, -8.85f, 203.36f);

    Vector3 cop1StartPos = new Vector3(-59.12f, -10.74f, 276.37f);
    Vector3 cop1EndPos = new Vector3(-59.12f, -10.74f, 208.8f);

    Vector3 cop2StartPos = new Vector3(-39.3f, -10.85f, 296.21f);
    Vector3 cop2EndPos = new Vector3(-51.26f, -10.85f, 211.27f);

    /// <summary>
    /// Number of robber clones spawned for both the entrance and the getaway; the getaway car
    /// leaves only after the robber whose index equals this count.
    /// </summary>
    int maxRobbers = 3;
    /// <summary>
    /// Places the camera at its start pose before the coroutines run, so its interpolation begins
    /// from a known position.
    /// </summary>
    public void StartSequence()
    {
        cam.transform.localPosition = camStartPos;
        cam.transform.localRotation = Quaternion.Euler(camStartRot);
        StartCoroutine(CameraSequence());
        StartCoroutine(CarSequence());
    }

    IEnumerator CameraSequence()
    {
        BSAudio.PlayCow();
        yield return new WaitForSeconds(1);
        float t = 0;
        float timeAllowed = 1.0f;
        while(t < timeAllowed)
        {
            // Halving the time step makes the camera move last about two seconds, after a one
            // second wait; t is used directly as the blend factor, from 0 to 1.
            t += Time.deltaTime / 2;
            cam.transform.localPosition = Vector3.Slerp(camStartPos, camPlayPos, t);
            cam.transform.localRotation = Quaternion.Euler(Vector3.Slerp(camStartRot, camPlayRot, t));
            yield return null;
        }
    }

    IEnumerator CarSequence()
    {
        yield return new WaitForSeconds(0.5f);
        float t = 0;
        float timeAllowed = 1.0f;
        while(t < timeAllowed)
        {
            t += Time.deltaTime;
            car.transform.localPosition = Vector3.Lerp(carStartPos, carEndPos, t);
            // The car turns only during the last quarter of its drive: (t minus 0.75) times 4 maps
            // 0.75 to 1 onto 0 to 1, so at t = 0.875 it has turned 90 of its 180 degrees.
            if (t > timeAllowed * 0.75f)
            {
                car.transform.localRotation = Quaternion.Euler(Vector3.Lerp(carStartRot, carEndRot, (t-timeAllowed * 0.75f) * 4 ));
            }
            yield return null;
        }
        // Robbers are spawned only after the car has stopped, 0.3 seconds apart, each running its
        // own walk.
        for (int i = 0; i < maxRobbers; i++)
        {
            GameObject clone = Instantiate(robber, robber.transform.parent);
            StartCoroutine(RobberSequence(clone));
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// Walks a clone to the end point over about one second, then destroys it; the scream it
    /// triggers is heard only once.
    /// </summary>
    IEnumerator RobberSequence(GameObject clone)
    {
        clone.transform.localPosition = robberStartPos;
        clone.SetActive(true);
        float t = 0;
        float timeAllowed = 1.0f;
        while (t < timeAllowed)
        {
            t += Time.deltaTime;
            clone.transform.localPosition = Vector3.Slerp(robberStartPos, robberEndPos, t);
            yield return null;
        }
        BSAudio.PlayScream();
        Destroy(clone);
    }

    public void GetawaySequence()
    {
        StartCoroutine(CreateRobbers());
    }

    IEnumerator CreateRobbers()
    {
        // Indices start at 1, so the last clone receives maxRobbers and triggers the car's exit.
        for(int i = 1; i <= maxRobbers; i++)
        {
            GameObject clone = Instantiate(robber, robber.transform.parent);
            StartCoroutine(GetawayRobberSequence(clone, i));
            yield return new WaitForSeconds(0.3f);
        }
    }

    IEnumerator GetawayRobberSequence(GameObject clone, int index)
    {
        clone.transform.localPosition = robberEndPos;
        Vector3 locRot = clone.transform.localRotation.eulerAngles;
        // Adds 180 degrees of yaw so the clone faces the reverse way before walking back to its
        // start point.
        clone.transform.localRotation = Quaternion.Euler(new Vector3(locRot.x, locRot.y + 180, locRot.z));
        clone.SetActive(true);
        float t = 0;
        float timeAllowed = 1.0f;
        while (t < timeAllowed)
        {
            t += Time.deltaTime;
            clone.transform.localPosition = Vector3.Slerp(robberEndPos, robberStartPos, t);
            yield return null;
        }
        Destroy(clone);
        if (index == maxRobbers)
        {
            StartCoroutine(GetawayCarSequence());
        }
    }

    IEnumerator GetawayCarSequence()
    {
        yield return new WaitForSeconds(0.5f);
        float t = 0;
        float timeAllowed = 1.0f;
        while (t < timeAllowed)
        {
            t += Time.deltaTime;
            // Drives the car back from its parked position to where it entered, over about one
            // second, without undoing the earlier turn.
            car.transform.localPosition = Vector3.Lerp(carEndPos, carStartPos, t);
            yield return null;
        }
    }

    public void PoliceArrival()
    {
        StartCoroutine(StartArrival());
    }

    /// <summary>
    /// The second police car starts 0.1 seconds after the first; both move for about one second.
    /// </summary>
    IEnumerator StartArrival()
    {
        StartCoroutine(PoliceMove(cop1, cop1StartPos, cop1EndPos));
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(PoliceMove(cop2, cop2StartPos, cop2EndPos));
    }

    IEnumerator PoliceMove(GameObject copCar, Vector3 s, Vector3 e)
    {
        float t = 0;
        float timeAllowed = 1.0f;
        while(t < timeAllowed)
        {
            t += Time.deltaTime;
            copCar.transform.localPosition = Vector3.Lerp(s, e, t);
            yield return null;
        }
    }
}
