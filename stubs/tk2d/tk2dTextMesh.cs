// Stand-in for the 2D Toolkit text mesh: holds text; its MeshRenderer's bounds take the size the text would draw at.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class tk2dTextMesh : MonoBehaviour
{
    // Size of one character at scale 1, in world units.
    public const float CharWidth = 0.3f;
    public const float LineHeight = 0.5f;

    private string _text = "";
    private Vector3 _scale = Vector3.one;

    public string text
    {
        get { return _text; }
        set { _text = value ?? ""; UpdateBounds(); }
    }

    public Vector3 scale
    {
        get { return _scale; }
        set { _scale = value; UpdateBounds(); }
    }

    void Awake()
    {
        UpdateBounds();
    }

    // One line: each character CharWidth wide, LineHeight high; nothing for no text.
    void UpdateBounds()
    {
        Vector3 size = _text.Length == 0 ? Vector3.zero : new Vector3(_text.Length * CharWidth * _scale.x, LineHeight * _scale.y, 0f);
        GetComponent<MeshRenderer>().bounds = new Bounds(transform.position, size);
    }
}
