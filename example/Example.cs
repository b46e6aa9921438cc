// Plays the callers of the parts that only scripts or other screens call, and prints what each shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Network;
using UnityEngine;

public static class Example
{
    public static void Main()
    {
        RankServer server = new RankServer(0, Path.Combine(AppContext.BaseDirectory, "players.txt"), 10152);
        FriendRanking(server.Port, Console.Out);
    }

    /// <summary>Frames of 1/50 s, each with GameMain's own work.</summary>
    public static void Frames(float seconds)
    {
        for (float t = 0; t < seconds - 0.01f; t += 0.02f)
        {
            Engine.Frame(0.02f);
            GameMain.Tick();
        }
    }

    /// <summary>One line: the object's name and y, then each shown text or sprite under it.</summary>
    public static void Print(TextWriter output, GameObject go)
    {
        List<string> shown = new List<string>();
        Collect(go.transform, shown);
        output.WriteLine("  " + go.name + " y=" + go.transform.localPosition.y + ": " + string.Join(" ", shown));
    }

    private static void Collect(Transform t, List<string> shown)
    {
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        if (label != null || (sprite != null && sprite.spriteName != null))
        {
            shown.Add(t.gameObject.name + "=" + (label != null ? label.text : sprite.spriteName));
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Collect(t.GetChild(i), shown);
        }
    }

    private static void UICameras()
    {
        foreach (string root in new[] { "UIRoot(2D)(1)", "UIRoot(2D)(2)" })
        {
            if (GameObject.Find(root + "/UICamera") == null)
            {
                GameObject camera = new GameObject("UICamera");
                camera.transform.parent = new GameObject(root).transform;
                camera.AddComponent<Camera>();
            }
        }
    }

    /// <summary>Friend-ranking rows under their scroll view: bound, dragged, and a row's button clicked.</summary>
    public static void FriendRanking(int port, TextWriter output)
    {
        UICameras();
        NetworkClient client = NetworkClient.GetNetworkClient();
        client.Connect("127.0.0.1", port);
        SingletonObject<RankManager>.GetInst().RegisteMessages(client);

        GameObject list = new GameObject("friendranklist");
        list.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, -180, 490, 450);
        FriendRankScroview view = list.AddComponent<FriendRankScroview>();
        view.movement = UIScrollView.Movement.Vertical;
        GameObject grid = new GameObject("grid");
        grid.transform.parent = list.transform;
        CDynamicComponent component = new CDynamicComponent(grid);
        List<stRankData> data = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "players.txt")).Where(l => !l.StartsWith("#")).Select(l => l.Split(' '))
            .Select(f => new stRankData { uiPlayerId = uint.Parse(f[0]), szName = f[1], uiLevel = uint.Parse(f[2]), uiFightPower = uint.Parse(f[3]), uiJobId = uint.Parse(f[0]) % 10 + 11000000 })
            .OrderByDescending(d => d.uiFightPower).Take(12).ToList();
        List<FriendRankModelEquip> rows = new List<FriendRankModelEquip>();
        for (int i = 0; i < 5; i++)
        {
            FriendRankModelEquip row = new FriendRankModelEquip(component, view);
            row.GetTransform().localPosition = new Vector3(0, -90 * i);
            row.InitEquip(i + 1, data[i]);
            rows.Add(row);
        }
        view.DynamicComponent = grid.transform;
        view.Init(rows, data);
        output.WriteLine("Friend ranking rows:");
        PrintRows(output, grid);

        UICamera.Drag(rows[2].GetPanel().FindChild("otherinfo"), new Vector2(0, 200));
        Frames(1);
        output.WriteLine("After a drag up:");
        PrintRows(output, grid);

        FriendRankModelEquip top = rows.OrderByDescending(r => r.GetPositionX().y).First();
        UICamera.Click(top.GetPanel().FindChild("otherinfo"));
        Frames(0.1f);
        output.WriteLine("The top row's button:");
        Print(output, GameObject.Find("PlayerBaseInforMediator"));
        Print(output, GameObject.Find("RankInfoMediator"));
    }

    private static void PrintRows(TextWriter output, GameObject grid)
    {
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            Print(output, grid.transform.GetChild(i).gameObject);
        }
    }
}
