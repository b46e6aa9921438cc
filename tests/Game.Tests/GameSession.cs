using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// The game as a person runs it: the server stand-in on a free loopback port, and the player
/// stand-in started on GameMain with a settings file pointing at that port, fed typed commands.
/// </summary>
public static class GameSession
{
    public static readonly string Dir = AppContext.BaseDirectory;

    /// <summary>The server's players, best fight power first: id, name, level, fight.</summary>
    public static List<string[]> Ranked(bool friendsOnly = false)
    {
        return File.ReadAllLines(Path.Combine(Dir, "players.txt")).Where(l => !l.StartsWith("#")).Select(l => l.Split(' '))
            .Where(f => !friendsOnly || f[15] == "1" || f[0] == "10152")
            .OrderByDescending(f => uint.Parse(f[3])).ThenBy(f => uint.Parse(f[0])).ToList();
    }

    public static string[] Run(params string[] commands)
    {
        return RunWith(Path.Combine(Dir, "players.txt"), commands);
    }

    /// <summary>As Run, with the server serving the given players file.</summary>
    public static string[] RunWith(string playersFile, params string[] commands)
    {
        RankServer server = new RankServer(0, playersFile, 10152);
        string settings = Path.GetTempFileName();
        try
        {
            File.WriteAllText(settings, Regex.Replace(File.ReadAllText(Path.Combine(Dir, "Resources", "settings.txt")), @"port=\d+", "port=" + server.Port));
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(Dir, "UnityPlayer.dll") + "\" GameMain")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
            };
            start.Environment["GAME_SETTINGS"] = settings;
            using (Process player = Process.Start(start))
            {
                player.ErrorDataReceived += (s, e) => { };
                player.BeginErrorReadLine();
                player.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
                player.StandardInput.Close();
                string output = player.StandardOutput.ReadToEnd();
                player.WaitForExit();
                return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
            }
        }
        finally
        {
            server.Listener.Stop();
            File.Delete(settings);
        }
    }

    /// <summary>What "show" printed at that path: the text or sprite name shown, or null for none, "" when the object is not shown.</summary>
    public static string Shown(string[] output, string path)
    {
        string line = output.FirstOrDefault(l => l.StartsWith(path + " ("));
        if (line == null)
        {
            return "";
        }
        string rest = line.Substring(line.IndexOf(')') + 1).Trim();
        return rest.Length == 0 ? null : rest;
    }

    /// <summary>The y that "show" printed for the object at path.</summary>
    public static float Y(string[] output, string path)
    {
        Match m = Regex.Match(output.First(l => l.StartsWith(path + " (")), @"\(([-\d.]+), ([-\d.]+)\)");
        return float.Parse(m.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>The rank a row or the self panel shows: a medal floor for 1-3, else its digit sprites.</summary>
    public static int Rank(string[] output, string row, string prefix = "", string floorName = null)
    {
        string floor = Shown(output, row + "/" + (floorName ?? prefix + "ranknumfloor"));
        int medal = Array.IndexOf(new[] { "list_first", "list_second", "list_third" }, floor) + 1;
        if (medal > 0)
        {
            return medal;
        }
        string digits = string.Concat(new[] { "rank1/" + prefix + "onerank", "rank2/" + prefix + "decaderank", "rank2/" + prefix + "unitrank", "rank2/" + prefix + "hundredrank" }
            .Select(p => Shown(output, row + "/" + prefix + p) ?? "").Select(s => s.Replace("list_", "")));
        return int.Parse(digits);
    }
}
