using System;
using System.Collections.Generic;
using System.IO;
using Network;
using UnityEngine;

/// <summary>
/// What the engine starts. It reads Resources/settings.txt (or the file GAME_SETTINGS names), leaves
/// the login avatar as the login scene would, makes the UI cameras, connects to the server and
/// opens the ranking. Each frame it handles the messages received, ticks the callbacks and updates
/// the open screens.
/// </summary>
public class GameMain : MonoBehaviour
{
    void Start()
    {
        string file = Environment.GetEnvironmentVariable("GAME_SETTINGS") ?? Path.Combine(AppContext.BaseDirectory, "Resources", "settings.txt");
        Dictionary<string, string> settings = new Dictionary<string, string>();
        foreach (string line in File.ReadAllLines(file))
        {
            int eq = line.IndexOf('=');
            if (eq > 0)
            {
                settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        CPlayer player = SingletonObject<CPlayer>.GetInst();
        player.homeAvatarInfo.szPlayerName = settings["name"];
        player.homeAvatarInfo.uiPlayerLevel = uint.Parse(settings["level"]);
        player.homeAvatarInfo.uiPlayerJob = uint.Parse(settings["job"]);
        player.playerGS = uint.Parse(settings["fight"]);
        SingletonObject<LoginScene>.GetInst().currentLoginAvatar = new LoginScene.CLoginAvatar { uiPlayerId = uint.Parse(settings["player"]) };

        UICameras();
        NetworkClient client = NetworkClient.GetNetworkClient();
        client.Connect(settings["host"], int.Parse(settings["port"]));
        SingletonObject<RankManager>.GetInst().RegisteMessages(client);
        SingletonObject<RankMediator>.GetInst().Open();
    }

    /// <summary>The scene's UI cameras that the screens look up, made where missing.</summary>
    public static void UICameras()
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

    void Update()
    {
        Tick();
    }

    /// <summary>A frame's work besides the behaviours': messages, callbacks, open screens.</summary>
    public static void Tick()
    {
        NetworkClient.GetNetworkClient().ProcessMessages();
        SingletonObject<UnityCallBackManager>.GetInst().Update();
        foreach (BaseMediator mediator in BaseMediator.OpenMediators.ToArray())
        {
            mediator.Update();
        }
    }
}
