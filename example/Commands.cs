using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using TMPro;
using UnityEngine;

/// <summary>
/// The input a player would give, one command per line (see README).
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        string arg = w.Length > 1 ? w[1].Trim() : null;
        switch (w[0])
        {
            case "wait": Host.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
            case "click": Click(arg); break;
            case "key": Host.PressKey(Enum.Parse<KeyCode>(arg, true)); Host.Step(); break;
            case "tap": Tap(arg); break;
            case "pause": Host.ApplicationPause(true); break;
            case "resume": Host.ApplicationPause(false); break;
            case "answer": AVAndroidInterface.Dialog.Answer(arg); break;
            case "install": AVAndroidInterface.InstalledApps.Add(arg); break;
            case "scene":
                if (arg == "BankSmash") Scenes.BuildBankSmash();
                else if (arg == "WhackAWorm") Scenes.BuildWhackAWorm();
                else Console.WriteLine("no scene " + arg);
                break;
            case "screen": Screen(); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    /// <summary>
    /// "Type.Method [arg]" on the active component of that type; where no type has that name, the
    /// first component with that method on the active object of that name (e.g. playBtn.SimulateClick).
    /// Only presses: a store callback or a method taking an id is refused.
    /// </summary>
    static void Click(string arg)
    {
        string[] parts = arg.Split(' ', 2);
        int dot = parts[0].LastIndexOf('.');
        string target = parts[0].Substring(0, dot), methodName = parts[0].Substring(dot + 1);
        Type type = new[] { typeof(MenuManager).Assembly, typeof(GameObject).Assembly }
            .Select(a => a.GetType(target)).FirstOrDefault(t => t != null);
        Component c = null;
        if (type != null)
        {
            c = (Component)UnityEngine.Object.FindObjectOfType(type);
        }
        else
        {
            GameObject go = GameObject.Find(target);
            if (go != null) c = go.GetComponents<Component>().FirstOrDefault(x => x.GetType().GetMethod(methodName) != null);
        }
        if (c == null)
        {
            Console.WriteLine("no active " + target);
            return;
        }
        MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .Where(x => x.Name == methodName && x.GetParameters().Count(p => !p.IsOptional) <= (parts.Length > 1 ? 1 : 0))
            .OrderByDescending(x => x.GetParameters().Length > 0 == parts.Length > 1).FirstOrDefault();
        // The store's answers come from the device alone, and no button hands in a character's or
        // product's id: neither is a press.
        if (m == null || c is AVInAppUnity || m.GetParameters().Any(p => p.ParameterType == typeof(string)))
        {
            Console.WriteLine("no method " + parts[0]);
            return;
        }
        ParameterInfo[] ps = m.GetParameters();
        object[] args = ps.Select(p => (object)Type.Missing).ToArray();
        if (parts.Length > 1 && ps.Length > 0)
        {
            args[0] = System.ComponentModel.TypeDescriptor.GetConverter(ps[0].ParameterType).ConvertFromInvariantString(parts[1]);
        }
        try
        {
            m.Invoke(c, BindingFlags.OptionalParamBinding, null, args, null);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }

    /// <summary>
    /// A touch at the screen point of an active object of that name, as seen by the first active
    /// camera that has it in view; then the frame runs.
    /// </summary>
    static void Tap(string name)
    {
        Transform[] gos = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == name).ToArray();
        if (gos.Length == 0)
        {
            Console.WriteLine("no active " + name);
            return;
        }
        foreach (Transform go in gos)
        foreach (Camera cam in Camera.allCameras)
        {
            Vector3 v = cam.WorldToViewportPoint(go.position);
            if (v.z > 0 && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1)
            {
                Host.Touch(new Vector2(v.x * UnityEngine.Screen.width, v.y * UnityEngine.Screen.height));
                Host.Step();
                return;
            }
        }
        Console.WriteLine("no camera sees " + name);
    }

    /// <summary>
    /// The current menu, then every non-empty text on an active object in the loaded scenes.
    /// </summary>
    static void Screen()
    {
        MenuManager mm = UnityEngine.Object.FindObjectOfType<MenuManager>();
        object menu = mm == null ? null : typeof(MenuManager).GetField("m_CurrentMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mm);
        Console.WriteLine("menu: " + (menu == null ? "none" : ((Menu)menu).name));
        foreach (MonoBehaviour t in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            string text = t is TMP_Text tmp ? tmp.text : t is tk2dTextMesh tk ? tk.text : null;
            if (!string.IsNullOrEmpty(text)) Console.WriteLine(t.name + ": " + text.Replace("\n", " / "));
        }
    }
}
