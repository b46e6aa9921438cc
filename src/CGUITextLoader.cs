using System;
using System.Collections.Generic;
using System.IO;

/// <summary>The game's texts by id, from Resources/Data/text.txt: "id&lt;TAB&gt;text" a line.</summary>
public static class CGUITextLoader
{
    private static Dictionary<uint, string> s_texts;

    public static string GetText(uint id)
    {
        if (s_texts == null)
        {
            s_texts = new Dictionary<uint, string>();
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Data", "text.txt")))
            {
                string[] f = line.Split('\t');
                s_texts[uint.Parse(f[0])] = f[1];
            }
        }
        string text;
        if (!s_texts.TryGetValue(id, out text))
        {
            MyLog.LogError("no text " + id);
        }
        return text ?? string.Empty;
    }
}
