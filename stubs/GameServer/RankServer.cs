// Stand-in for the game server: it answers the three rank requests from a players file, ranking
// the players by fight power. Usage: GameServer PORT [PLAYERS_FILE] [SELF_ID]; it listens on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Network;
using Protocol;

/// <summary>
/// Accept runs on a background thread and gives each connection its own background thread in Serve.
/// Serve reads length, id and body frames until the stream ends and answers each one with a frame
/// through NetworkClient.WriteFrame. A player-info request gets that player's stats, or all zeros
/// for an id the file lacks. Any other id is read as a ranking request, and only REQ_FRIENDRANKLIST
/// gives the friends ranking.
/// </summary>
public class RankServer
{
    private class Player
    {
        public uint id, level, fight, hp, att, def, hit, dodge, crit, exp, clothes, weapon;
        public string name;
        public float critHurt, speed;
        public bool friend;
    }

    private readonly List<Player> m_players;
    private readonly uint m_uiSelfId;
    public readonly TcpListener Listener;

    public RankServer(int port, string playersFile, uint selfId)
    {
        m_uiSelfId = selfId;
        m_players = File.ReadAllLines(playersFile).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).Select(l =>
        {
            string[] f = l.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Func<int, uint> u = i => uint.Parse(f[i]);
            return new Player
            {
                id = u(0), name = f[1], level = u(2), fight = u(3), hp = u(4), att = u(5), def = u(6), hit = u(7), dodge = u(8), crit = u(9),
                critHurt = float.Parse(f[10], System.Globalization.CultureInfo.InvariantCulture),
                speed = float.Parse(f[11], System.Globalization.CultureInfo.InvariantCulture),
                exp = u(12), clothes = u(13), weapon = u(14), friend = f[15] == "1",
            };
        }).OrderByDescending(p => p.fight).ThenBy(p => p.id).ToList();
        Listener = new TcpListener(IPAddress.Loopback, port);
        Listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public int Port { get { return ((IPEndPoint)Listener.LocalEndpoint).Port; } }

    private void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = Listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException)
        {
        }
    }

    private void Serve(TcpClient client)
    {
        using (client)
        {
            BinaryReader reader = new BinaryReader(client.GetStream());
            BinaryWriter writer = new BinaryWriter(client.GetStream());
            try
            {
                while (true)
                {
                    int length = reader.ReadInt32();
                    ClientMsgID id = (ClientMsgID)reader.ReadUInt16();
                    BinaryReader body = new BinaryReader(new MemoryStream(reader.ReadBytes(length)));
                    if (id == ClientMsgID.REQ_PLAYERRANKINFO)
                    {
                        C2GReqPlayerRankInfo req = new C2GReqPlayerRankInfo();
                        req.Read(body);
                        NetworkClient.WriteFrame(writer, (ushort)GateMsgID.ACK_PLAYERRANKINFO, Info(req.uiPlayerId));
                        continue;
                    }
                    C2GReqAllRankList list = new C2GReqAllRankList();
                    list.Read(body);
                    bool friends = id == ClientMsgID.REQ_FRIENDRANKLIST;
                    G2CAckAllRankList ack = friends ? new G2CAckFriendRankList() : new G2CAckAllRankList();
                    Ranking(friends, list.uiStart, ack);
                    NetworkClient.WriteFrame(writer, (ushort)(friends ? GateMsgID.ACK_FRIENDRANKLIST : GateMsgID.ACK_ALLRANKLIST), ack);
                }
            }
            catch (EndOfStreamException)
            {
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>31 entries from rank start (from 1) of all players, or of the self player and friends; the self player's rank among them.</summary>
    private void Ranking(bool friends, uint start, G2CAckAllRankList ack)
    {
        List<Player> ranked = m_players.Where(p => !friends || p.friend || p.id == m_uiSelfId).ToList();
        ack.uiSelfRank = (uint)(ranked.FindIndex(p => p.id == m_uiSelfId) + 1);
        foreach (Player p in ranked.Skip((int)Math.Max(start, 1) - 1).Take(31))
        {
            ack.sRankList.Add(new RankEntry { szName = p.name, uiFightPower = p.fight, uiPlayerId = p.id, uiLevel = p.level });
        }
    }

    private G2CAckPlayerRankInfo Info(uint playerId)
    {
        Player p = m_players.FirstOrDefault(x => x.id == playerId) ?? new Player();
        return new G2CAckPlayerRankInfo
        {
            uiHp = p.hp, uiAtt = p.att, uiDef = p.def, uiHit = p.hit, uiDodge = p.dodge, uiCrit = p.crit, uiExp = p.exp,
            uiClothesId = p.clothes, uiWeaponId = p.weapon, fCritHurt = p.critHurt, fSpeed = p.speed,
        };
    }

    public static void Main(string[] args)
    {
        string file = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "players.txt");
        RankServer server = new RankServer(int.Parse(args[0]), file, args.Length > 2 ? uint.Parse(args[2]) : 10152);
        Console.WriteLine("GameServer listening on 127.0.0.1:" + server.Port);
        Thread.Sleep(Timeout.Infinite);
    }
}
