using UnityEngine;
using UnityEngine.UI;

public class ColorMatch : MonoBehaviour
{

    public Image me;
    public Image target;
// Update is called once per frame
void Update()
{
    // Copies the colour every frame, so me keeps following target's colour as it changes. Both
    // images must be assigned.
    me.color = target.color;
}
}
