using UnityEngine;

/// <summary>
/// Has no behaviour of its own; only its presence as a component can matter.
/// </summary>
public class NeeNaaw : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
