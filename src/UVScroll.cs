/*
 * Passes the object's local x and y to the material's _offset property each frame, including in
 * edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UVScroll : MonoBehaviour
{
    public Material material;

    public UVScroll() {

    }

    void Update()
    {
        material.SetVector("_offset", new Vector4(transform.localPosition.x, transform.localPosition.y, 0, 0));
    }
}
