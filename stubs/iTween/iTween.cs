// Stand-in for the iTween tweening component: ScaleTo and MoveBy add a tween to the target that
// moves its transform evenly over the given time, then removes itself.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private bool scale;
    private bool isLocal;
    private Vector3 from;
    private Vector3 to;
    private float time;
    private float elapsed;

    // Scales to x/y/z (an axis not given keeps its scale) over "time" seconds (default 1).
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 s = target.transform.localScale;
        Vector3 to = new Vector3(Number(args, "x", s.x), Number(args, "y", s.y), Number(args, "z", s.z));
        Launch(target, args, true, true, s, to);
    }

    // Moves by x/y/z (default 0) over "time" seconds (default 1); in the parent's space when
    // "isLocal" is true, else in world space.
    public static void MoveBy(GameObject target, Hashtable args)
    {
        bool local = Convert.ToBoolean(Value(args, "isLocal") ?? false, CultureInfo.InvariantCulture);
        Vector3 p = local ? target.transform.localPosition : target.transform.position;
        Vector3 by = new Vector3(Number(args, "x", 0f), Number(args, "y", 0f), Number(args, "z", 0f));
        Launch(target, args, false, local, p, p + by);
    }

    static void Launch(GameObject target, Hashtable args, bool scale, bool isLocal, Vector3 from, Vector3 to)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.isLocal = isLocal;
        tween.from = from;
        tween.to = to;
        tween.time = Number(args, "time", 1f);
    }

    // Keys match in any case.
    static object Value(Hashtable args, string key)
    {
        foreach (DictionaryEntry entry in args)
        {
            if (string.Equals(entry.Key as string, key, StringComparison.OrdinalIgnoreCase)) return entry.Value;
        }
        return null;
    }

    // Any numeric type, or a number as text.
    static float Number(Hashtable args, string key, float fallback)
    {
        object v = Value(args, key);
        return v == null ? fallback : Convert.ToSingle(v, CultureInfo.InvariantCulture);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time > 0f && elapsed < time ? elapsed / time : 1f;
        Vector3 v = Vector3.Lerp(from, to, t);
        if (scale) transform.localScale = v;
        else if (isLocal) transform.localPosition = v;
        else transform.position = v;
        if (t >= 1f) Destroy(this);
    }
}
