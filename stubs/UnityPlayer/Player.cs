// Stand-in for the Unity engine's player: it loads the start behaviour named on its command line
// into an empty scene, runs frames of 1/64 s (exact in binary, so timing never drifts), and takes typed input, one command a line:
//   click PATH | drag PATH DX DY | wait SECONDS | show PATH | quit
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Player
{
    public const float Step = 1f / 64;

    public static void Main(string[] args)
    {
        Type start = Assembly.Load("Game").GetType(args[0], true);
        new GameObject(args[0]).AddComponent(start);
        Engine.Frame(Step);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Execute(line, Console.Out);
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            Console.Out.Flush();
        }
        Environment.Exit(0);
    }

    public static void Execute(string line, TextWriter output)
    {
        string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (f.Length == 0)
        {
            return;
        }
        GameObject go = f.Length > 1 && f[0] != "wait" ? GameObject.Find(f[1]) : null;
        if (f.Length > 1 && f[0] != "wait" && go == null)
        {
            output.WriteLine("no object " + f[1]);
            return;
        }
        switch (f[0])
        {
            case "click":
                UICamera.Click(go);
                Engine.Frame(Step);
                break;
            case "drag":
                UICamera.Drag(go, new Vector2(Num(f[2]), Num(f[3])));
                Engine.Frame(Step);
                break;
            case "wait":
                for (float t = Num(f[1]); t > Step / 2; t -= Step)
                {
                    Engine.Frame(Step);
                }
                break;
            case "show":
                Show(go.transform, f[1].Trim('/'), output);
                break;
            default:
                output.WriteLine("unknown command " + f[0]);
                break;
        }
    }

    private static float Num(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>What the object's widget shows: a label's text, a sprite's or texture's name, a bar's fill; null for none.</summary>
    public static string Shown(Transform t)
    {
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        UITexture texture = t.GetComponent<UITexture>();
        UIProgressBar bar = t.GetComponent<UIProgressBar>();
        return label != null ? label.text : sprite != null ? sprite.spriteName : texture != null && texture.mainTexture ? texture.mainTexture.name
            : bar != null ? bar.value.ToString("0.00", CultureInfo.InvariantCulture) : null;
    }

    /// <summary>Each active object: its path, local position, and the label text or sprite name it shows.</summary>
    private static void Show(Transform t, string path, TextWriter output)
    {
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        string shown = Shown(t);
        output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}){3}", path, t.localPosition.x, t.localPosition.y, shown == null ? "" : " " + shown));
        for (int i = 0; i < t.childCount; i++)
        {
            Show(t.GetChild(i), path + "/" + t.GetChild(i).gameObject.name, output);
        }
    }
}
