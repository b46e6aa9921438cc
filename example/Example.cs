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
        // Port 0 lets the listener take any free port, which server.Port reads back from the bound
        // endpoint for FriendRanking to connect to. The same players.txt feeds the server and
        // FriendRanking's rows, and 10152 goes in as the self player's id.
        RankServer server = new RankServer(0, Path.Combine(AppContext.BaseDirectory, "players.txt"), 10152);
        FriendRanking(server.Port, Console.Out);
        Relics(Console.Out);
        Awards(Console.Out);
        Prompts(Console.Out);
        Countdown(Console.Out);
        Gem(Console.Out);
        Collider(Console.Out);
        Swipe(Console.Out);
        Monitor(Console.Out);
    }

    /// <summary>Frames of 1/64 s as the player runs them, each with GameMain's own work.</summary>
    public static void Frames(float seconds)
    {
        // The loop stops half a step early so float rounding never adds a frame, giving the
        // nearest whole number of frames: 1 s runs 64 frames, 0.1 s runs 6 (0.09375 s), and 0.02 s
        // runs only one.
        for (float t = 0; t < seconds - Player.Step / 2; t += Player.Step)
        {
            Engine.Frame(Player.Step);
            GameMain.Tick();
        }
    }

    /// <summary>One line: the object's name and y, then each shown text or sprite under it.</summary>
    public static void Print(TextWriter output, GameObject go)
    {
        List<string> shown = new List<string>();
        // Collect walks the whole subtree depth-first, so the shown values come out in child
        // order, nested ones straight after their parent's.
        Collect(go.transform, shown);
        output.WriteLine("  " + go.name + " y=" + go.transform.localPosition.y + ": " + string.Join(" ", shown));
    }

    private static void Collect(Transform t, List<string> shown)
    {
        // activeSelf reads only this object's own flag, so stopping here skips an inactive object
        // together with everything under it.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        // A null from Player.Shown adds nothing for this object, but its children are still
        // visited below.
        string value = Player.Shown(t);
        if (value != null)
        {
            shown.Add(t.gameObject.name + "=" + value);
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Collect(t.GetChild(i), shown);
        }
    }

    /// <summary>Friend-ranking rows under their scroll view: bound, dragged, and a row's button clicked.</summary>
    public static void FriendRanking(int port, TextWriter output)
    {
        // The cameras are set up first, ahead of the UICamera.Drag and Click calls further down.
        GameMain.UICameras();
        NetworkClient client = NetworkClient.GetNetworkClient();
        client.Connect("127.0.0.1", port);
        // RegisteMessages is called after Connect, so the rank manager works with a client that is
        // already connected to the server from Main.
        SingletonObject<RankManager>.GetInst().RegisteMessages(client);

        GameObject list = new GameObject("friendranklist");
        // The clip region is centred at (0,-180) and is 490 wide and 450 high. It is the window
        // the rows scroll through.
        list.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, -180, 490, 450);
        FriendRankScroview view = list.AddComponent<FriendRankScroview>();
        view.movement = UIScrollView.Movement.Vertical;
        GameObject grid = new GameObject("grid");
        grid.transform.parent = list.transform;
        CDynamicComponent component = new CDynamicComponent(grid);
        // Fields 0 to 3 of each line are id, name, level and fight power. The job id comes from
        // the id's last digit, so id 10152 gives 2 + 11000000 = 11000002. The 12 entries with the
        // most fight power are kept, more than the five row objects below.
        List<stRankData> data = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "players.txt")).Where(l => !l.StartsWith("#")).Select(l => l.Split(' '))
            .Select(f => new stRankData { uiPlayerId = uint.Parse(f[0]), szName = f[1], uiLevel = uint.Parse(f[2]), uiFightPower = uint.Parse(f[3]), uiJobId = uint.Parse(f[0]) % 10 + 11000000 })
            .OrderByDescending(d => d.uiFightPower).Take(12).ToList();
        List<FriendRankModelEquip> rows = new List<FriendRankModelEquip>();
        // Five rows are placed 90 apart, from y 0 down to -360, and each is filled with one of the
        // first five entries. data needs at least five entries, or data[i] throws.
        for (int i = 0; i < 5; i++)
        {
            FriendRankModelEquip row = new FriendRankModelEquip(component, view);
            row.GetTransform().localPosition = new Vector3(0, -90 * i);
            row.InitEquip(i + 1, data[i]);
            rows.Add(row);
        }
        // The grid is given to the view before Init, which takes both the five rows and all twelve
        // entries.
        view.DynamicComponent = grid.transform;
        view.Init(rows, data);
        output.WriteLine("Friend ranking rows:");
        PrintRows(output, grid);

        // The drag is on the third row's otherinfo object, 200 upward. A second of frames then
        // passes before the rows are printed again.
        UICamera.Drag(rows[2].GetPanel().FindChild("otherinfo"), new Vector2(0, 200));
        Frames(1);
        output.WriteLine("After a drag up:");
        PrintRows(output, grid);

        // The top row is chosen by position rather than list order, since the drag may have moved
        // the rows.
        FriendRankModelEquip top = rows.OrderByDescending(r => r.GetPositionX().y).First();
        UICamera.Click(top.GetPanel().FindChild("otherinfo"));
        Frames(0.1f);
        output.WriteLine("The top row's button:");
        // GameObject.Find gives null when no object of that name exists, and Print would then
        // throw on it.
        Print(output, GameObject.Find("PlayerBaseInforMediator"));
        Print(output, GameObject.Find("RankInfoMediator"));
    }

    /// <summary>Two relic entries in the carousel, one open and one not, clicked off and on the centre.</summary>
    public static void Relics(TextWriter output)
    {
        // The third argument marks relic 1 open and relic 2 not. The clicks below depend on that
        // difference.
        SingletonObject<PYXItemManager>.GetInst().SetRelics(1, 30, true);
        SingletonObject<PYXItemManager>.GetInst().SetRelics(2, 50, false);
        RelicsMediator carousel = SingletonObject<RelicsMediator>.GetInst();
        carousel.Open();
        CDynamicComponent grid = new CDynamicComponent(GameObject.Find("RelicsMediator/relicslist/relicsgrid"));
        DataTable.CStaticDownload<CReliceLoader> table = SingletonObject<DataTable.CStaticDownload<CReliceLoader>>.GetInst();
        RelicsComponent open = new RelicsComponent(grid, table.GetStaticInfo(1));
        RelicsComponent closed = new RelicsComponent(grid, table.GetStaticInfo(2));
        // The second entry is moved 300 to the side, so it starts off the centre for its first
        // click.
        closed.SetPosition(new Vector3(300, 0));
        output.WriteLine("Relic entries:");
        Print(output, open.GetRelicsGameObject());
        Print(output, closed.GetRelicsGameObject());

        // This entry is clicked twice: once while it is off the centre, and again after a second
        // of frames has let the carousel move.
        UICamera.Click(closed.transform.Find("relicsclick").gameObject);
        Frames(1);
        output.WriteLine("Clicked off the centre, " + closed.GetRelicsGameObject().name + " centred: " + carousel.ScrollView.isCenter(closed.transform));
        UICamera.Click(closed.transform.Find("relicsclick").gameObject);
        Frames(0.1f);
        output.WriteLine("Clicked on the centre, a relic not open:");
        Print(output, GameObject.Find("PopFrameMediator"));
        // The pop-up is closed through its ok button before the open relic is tried.
        UICamera.Click(GameObject.Find("PopFrameMediator/ok"));

        // Two seconds of frames separate these clicks, twice the wait used for the closed entry.
        UICamera.Click(open.transform.Find("relicsclick").gameObject);
        Frames(2);
        UICamera.Click(open.transform.Find("relicsclick").gameObject);
        Frames(0.5f);
        output.WriteLine("Clicked on the centre, an open relic: carousel shown " + carousel.IsOpen + ", upgrade view:");
        Print(output, GameObject.Find("RelicsUpLevelMediator"));
        Transform model = GameObject.Find("RelicsLoading/relic_1").transform;
        // localRotation is a quaternion, so y is a component between -1 and 1, not an angle in
        // degrees.
        float before = model.localRotation.y;
        Frames(0.5f);
        output.WriteLine("The relic turns: rotation y " + before.ToString("0.000") + " -> " + model.localRotation.y.ToString("0.000"));

        // The closed entry is given relic 3's table info in place, and the same object is printed
        // again.
        closed.ChangeInfo(table.GetStaticInfo(3));
        output.WriteLine("ChangeInfo to another relic:");
        Print(output, closed.GetRelicsGameObject());
        closed.Release();
        open.Release();
        // Release is checked by whether any PYXLoading object can still be found.
        output.WriteLine("Released, models left: " + (GameObject.Find("PYXLoading") != null));
    }

    /// <summary>Each award panel shown: its icon, the icon's size, the text and the text's alpha.</summary>
    private static void PrintAwards(TextWriter output, string when)
    {
        Transform layer = GameObject.Find("SystemAwardMediator/publicaward").transform;
        output.WriteLine(when + ":");
        for (int i = 0; i < layer.childCount; i++)
        {
            // Each child of publicaward needs awardthings and awardnumber children. Without them
            // Find gives null and GetComponent throws.
            UISprite icon = layer.GetChild(i).Find("awardthings").GetComponent<UISprite>();
            UILabel text = layer.GetChild(i).Find("awardnumber").GetComponent<UILabel>();
            output.WriteLine("  " + layer.GetChild(i).gameObject.name + ": " + icon.spriteName + " " + icon.width + "x" + icon.height + " \"" + text.text + "\" y=" + text.transform.localPosition.y.ToString("0") + " alpha=" + text.alpha.ToString("0.00"));
        }
    }

    /// <summary>Award fly-words above the player: an item, an equipment, then the task's awards.</summary>
    public static void Awards(TextWriter output)
    {
        CPlayer player = SingletonObject<CPlayer>.GetInst();
        // Position and body height are set before any award is made, because CreateGetGold takes
        // that position.
        player.avatarPosition = new Vector3(100, 50, 0);
        player.avaterBodyHeight = 120;
        SystemAwardMediator awards = SingletonObject<SystemAwardMediator>.GetInst();
        awards.CreateGetGold(player.avatarPosition, 1001, 5);
        awards.CreateGetGold(player.avatarPosition, 2001, 1);
        PrintAwards(output, "An item award and an equipment award");
        // The panels are printed at once, after 0.5 s and after about 1.1 s in total (32 frames,
        // then 38 more), to show how they change over time.
        Frames(0.5f);
        PrintAwards(output, "Half a second later");
        Frames(0.6f);
        PrintAwards(output, "Flown");

        TaskMediator task = SingletonObject<TaskMediator>.GetInst();
        // The task's awards go into AwardListDic first, because ShowFlyAward is called with no
        // arguments.
        task.AwardListDic = new Dictionary<uint, int> { { 1001, 100 }, { 1002, 3 }, { 1003, 2 } };
        awards.ShowFlyAward();
        Frames(0.1f);
        for (int i = 1; i <= 3; i++)
        {
            Frames(0.5f);
            // The label reads 0.6, 1.1 and 1.6 s. The frames actually run fall slightly short,
            // since 0.1 s runs only 6 frames (0.09375 s).
            PrintAwards(output, "Task awards after " + (0.5f * i + 0.1f) + " s");
        }
        Frames(1.5f);
    }

    private static void PrintPrompt(TextWriter output, string when)
    {
        SystemPromptMediator prompt = SingletonObject<SystemPromptMediator>.GetInst();
        GameObject tip = GameObject.Find("SystemPromptMediator/top/tip");
        // The prompt label is read only while the mediator is open. Its scale y shows the banner
        // opening or closing.
        output.WriteLine(when + ": " + (prompt.IsOpen ? "\"" + tip.transform.Find("prompt").GetComponent<UILabel>().text + "\" scale y=" + tip.transform.localScale.y.ToString("0.00") : "no banner"));
    }

    /// <summary>Prompt banners: a timed one, one queued behind it, an empty one.</summary>
    public static void Prompts(TextWriter output)
    {
        SystemPromptMediator prompt = SingletonObject<SystemPromptMediator>.GetInst();
        prompt.ShowPrompt("Saved.", 1f);
        // The second prompt is sent before any frame has run, while the first is still showing.
        prompt.ShowPrompt("Mail arrived.", 1f);
        PrintPrompt(output, "Shown");
        Frames(0.5f);
        PrintPrompt(output, "0.5 s");
        // With the earlier half second, readings fall at 0.5, 1.2, 1.7 and 3.3 s after both
        // prompts were sent.
        Frames(0.7f);
        PrintPrompt(output, "1.2 s, closing");
        Frames(0.5f);
        PrintPrompt(output, "1.7 s");
        Frames(1.6f);
        PrintPrompt(output, "3.3 s");
        // This call passes empty text and no duration.
        prompt.ShowPrompt("");
        PrintPrompt(output, "An empty tip");
    }

    /// <summary>A countdown of 3 s on a label, read each second, with its callbacks.</summary>
    public static void Countdown(TextWriter output)
    {
        GameObject go = new GameObject("countdown");
        UILabel label = go.AddComponent<UILabel>();
        CountdownManager countdown = go.AddComponent<CountdownManager>();
        // CLabel wraps the same object that carries the UILabel, so whatever the countdown writes
        // appears in label.text.
        countdown.clabel = new CLabel(go);
        Timer timer = new Timer();
        timer.SetTimer(3);
        countdown.timer = timer;
        countdown.UpdateTime();
        int ticks = 0;
        // timeOutflow only counts its calls. dTimeToString prints that count with the label's
        // text, so the output shows how often the first fired before the second.
        countdown.timeOutflow = (l, seconds, m) => ticks++;
        countdown.dTimeToString = (l, seconds, m) => output.WriteLine("  expired, after " + ticks + " ticks: " + l.Text);
        output.WriteLine("Countdown:");
        for (int i = 0; i < 4; i++)
        {
            // One frame comes first, then 64 frames a second, so readings fall at about 0.016,
            // 1.016, 2.016 and 3.016 s. The last is past the 3 s timer. "running" says whether
            // CountdownTimeManager still lists the countdown.
            Frames(i == 0 ? 0.02f : 1f);
            output.WriteLine("  " + label.text + " running " + SingletonObject<CountdownTimeManager>.GetInst().Countdowns.Contains(countdown));
        }
        UnityEngine.Object.Destroy(go);
    }

    /// <summary>A gem flying from its icon to a target along its curve, then one made again from a pooled item.</summary>
    public static void Gem(TextWriter output)
    {
        GameObject layer = new GameObject("gemlayer");
        CDynamicComponent component = new CDynamicComponent(layer);
        GameObject icon = new GameObject("gemicon");
        icon.AddComponent<UISprite>().spriteName = "gem_red";
        // The icon starts at (-200, 100) and the target is (300, -150). Each point of the path is
        // sampled after an Update.
        icon.transform.localPosition = new Vector3(-200, 100);
        GemComponent gem = new GemComponent(component, new CSprite(icon));
        gem.Init(new Vector3(300, -150));
        Transform item = layer.transform.GetChild(0);
        List<string> path = new List<string>();
        bool done;
        // Update returns true when the flight is over. A point is recorded after every call, the
        // last included, and the loop would not end if Update never returned true.
        do
        {
            done = gem.Update();
            path.Add(Point(item));
        }
        while (!done);
        output.WriteLine("Gem " + item.GetChild(0).GetComponent<UISprite>().spriteName + " from the icon, " + path.Count + " updates: " + string.Join(" ", path));
        gem.Release();
        // The layer's child count after Release shows whether the item stayed under the layer.
        output.WriteLine("  released, items shown: " + layer.transform.childCount);
        icon.GetComponent<UISprite>().spriteName = "gem_blue";
        // A second gem is made on the same layer after the icon's sprite has changed. The printed
        // sprite and copy count show what was reused.
        new GemComponent(component, new CSprite(icon));
        output.WriteLine("  again from the pool: " + layer.transform.GetChild(0).GetChild(0).GetComponent<UISprite>().spriteName + ", copies " + layer.transform.GetChild(0).childCount);
        UnityEngine.Object.Destroy(layer);
        UnityEngine.Object.Destroy(icon);
    }

    private static string Point(Transform t)
    {
        // Coordinates are rounded to whole units for printing.
        return "(" + t.localPosition.x.ToString("0") + "," + t.localPosition.y.ToString("0") + ")";
    }

    /// <summary>An NPC's controller hitting the terrain inside its radius, then another layer's object.</summary>
    public static void Collider(TextWriter output)
    {
        GameObject npc = new GameObject("npc");
        npc.transform.position = new Vector3(10, 2, 10);
        CharacterCollider collider = npc.AddComponent<CharacterCollider>();
        collider.pNpc = new CBaseNpc { m_transform = npc.transform, CharacterRadius = 1 };
        // Only the terrain object is put in GameLayer.eTerrainIndex. rock keeps the default layer.
        GameObject terrain = new GameObject("terrain") { layer = (int)GameLayer.eTerrainIndex };
        GameObject rock = new GameObject("rock");
        // SendMessage calls OnControllerColliderHit on the NPC's components, here
        // CharacterCollider. The printed position shows whether the hit moved the NPC.
        npc.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = terrain, point = new Vector3(10.6f, 0, 10) });
        output.WriteLine("NPC after a terrain hit 0.6 away, radius 1: " + npc.transform.position);
        // This point is 0.5 on x and 0.2 on z from the NPC, about 0.54, so it is also inside the
        // radius. Only the layer differs from the first hit.
        npc.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = rock, point = new Vector3(9.5f, 0, 10.2f) });
        output.WriteLine("NPC after a hit on another layer: " + npc.transform.position);
        foreach (GameObject go in new[] { npc, terrain, rock })
        {
            UnityEngine.Object.Destroy(go);
        }
    }

    /// <summary>Swipes each way, and a press with no sideways drag.</summary>
    public static void Swipe(TextWriter output)
    {
        GameObject go = new GameObject("spin");
        MySpinWithMouse spin = go.AddComponent<MySpinWithMouse>();
        List<string> seen = new List<string>();
        // Finished drags add their type's name and a click adds "click", so seen keeps the events
        // in order.
        spin.OnDragFinished = type => seen.Add(type.ToString());
        UIEventListener.Get(go).onClick = g => seen.Add("click");
        Frames(0.02f);
        // The first drag is 80 right and 5 up, the second 80 left with no vertical motion. The tap
        // after them has no drag at all.
        UICamera.Drag(go, new Vector2(80, 5));
        UICamera.Drag(go, new Vector2(-80, 0));
        UICamera.Click(go);
        output.WriteLine("Swipes right, left, then a tap: " + string.Join(", ", seen));
        UnityEngine.Object.Destroy(go);
    }

    /// <summary>The figures of an asset pack's download, as its monitor gives them.</summary>
    public static void Monitor(TextWriter output)
    {
        // Sizes are in bytes: 524288 is half of 1048576. tempDownloadedSize is set apart from
        // them, and the printed DownloadedSize shows how the monitor uses it.
        AssetPackDownloadTask task = new AssetPackDownloadTask { packName = "ui_common", state = EAssetPackDownloadTaskState.DOWNLOADING, totalSize = 1048576, downloadedSize = 524288, tempDownloadedSize = 65536, totalCount = 10, downloadedCount = 5 };
        AssetPackDownloadTaskMonitor monitor = AssetPackDownloadTaskMonitor.GetMonitor(task);
        output.WriteLine("Asset pack " + monitor.AssetPackName + " " + monitor.State + ": " + monitor.DownloadedSize + " of " + monitor.TotalSize + " bytes, " + monitor.DownloadedCount + " of " + monitor.TotalCount + " files");
    }

    private static void PrintRows(TextWriter output, GameObject grid)
    {
        // Children are printed in child order, which need not match the rows' order on screen
        // after a drag.
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            Print(output, grid.transform.GetChild(i).gameObject);
        }
    }
}
