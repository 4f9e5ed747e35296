/*
 * Fire effect made of one spinning main cube and a column of small cubes. The small cubes rise,
 * shrink as they climb and reset to the base once they pass maxHeight. With destroyOnLanding set,
 * the object also moves down and along its own negative Z every frame and destroys itself once its
 * world y reaches 0.
 */
using UnityEngine;

public class DemonFire : MonoBehaviour {


    public GameObject mainCube;
    public GameObject[] smallCubes;

    public bool destroyOnLanding;

    public float speed = 100;
    public float maxHeight = 10f;
    public float ySpeed = 3f;


	// Use this for initialization
	void Start () {

        mainCube.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        for(int i = 0; i < smallCubes.Length; i++)
        {
            // Spreads the cubes up the column at start: with 4 cubes, index 1 gets percent 0.25,
            // sits at 0.75 of maxHeight and has scale 0.25.
            float percent = (float)i / (float)smallCubes.Length;
            smallCubes[i].transform.localPosition = new Vector3(0, maxHeight * (1f - percent), 0);
            smallCubes[i].transform.localScale = new Vector3(percent, percent, percent);
        }
	}
	
	// Update is called once per frame
	void Update () {


        float rot = Time.deltaTime * speed;
        this.mainCube.transform.Rotate(rot, rot, rot);

        for(int i = 0; i < smallCubes.Length; i++)
        {
            // The move is in world space, so the rise is straight up whatever this object's
            // rotation, while the reset check below reads the local y.
            smallCubes[i].transform.Translate(new Vector3(0, Time.deltaTime * ySpeed), Space.World);
            smallCubes[i].transform.Rotate(rot, rot, rot);
            // Size falls linearly from 0.7 at the base to 0 at maxHeight.
            float size = 0.7f * (1f - (smallCubes[i].transform.localPosition.y / maxHeight));
            smallCubes[i].transform.localScale = new Vector3(size, size, size);

            if(smallCubes[i].transform.localPosition.y > maxHeight)
            {
                smallCubes[i].transform.localPosition = Vector3.zero;
                smallCubes[i].transform.localScale = Vector3.one;
                smallCubes[i].transform.localRotation = Quaternion.Euler(Vector3.zero);
            }
        }

        if(destroyOnLanding)
        {
            // Per second, the object moves 40 units down and 15 back along its own axes.
            this.transform.Translate(new Vector3(0, -Time.deltaTime * 40, -Time.deltaTime * 15), Space.Self);
            if(this.transform.position.y <= 0)
            {
                GameObject.Destroy(gameObject);
            }
        }

    }
}
