using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using Protocol;

namespace Network
{
    public delegate void OnMessageDelegate(BinaryReader br);

    /// <summary>
    /// The connection to the game server. A message goes as an int length, a ushort id and the
    /// body. Answers are handed to the handler of their id when GameMain calls ProcessMessages, on
    /// the main thread: the answers to requests already sent are waited for there, so each is
    /// handled in the frame after its request.
    /// </summary>
    public class NetworkClient
    {
        private static NetworkClient s_client;
        private readonly Dictionary<int, OnMessageDelegate> m_handlers = new Dictionary<int, OnMessageDelegate>();
        private TcpClient m_tcp;
        private BinaryReader m_reader;
        private BinaryWriter m_writer;
        private int m_iAwaited;

        public static NetworkClient GetNetworkClient()
        {
            return s_client ?? (s_client = new NetworkClient());
        }

        public void Connect(string host, int port)
        {
            m_tcp = new TcpClient(host, port);
            m_tcp.ReceiveTimeout = 10000;
            m_reader = new BinaryReader(m_tcp.GetStream());
            m_writer = new BinaryWriter(m_tcp.GetStream());
        }

        /// <summary>Handlers run on the main thread; mainThread is always so here.</summary>
        public void AddOnMessageHandler(int id, OnMessageDelegate handler, bool mainThread)
        {
            m_handlers[id] = handler;
        }

        public void SendMessage(ushort reqId, ushort ackId, Message message)
        {
            WriteFrame(m_writer, reqId, message);
            m_iAwaited++;
        }

        public static void WriteFrame(BinaryWriter writer, ushort id, Message message)
        {
            MemoryStream body = new MemoryStream();
            message.Write(new BinaryWriter(body));
            writer.Write((int)body.Length);
            writer.Write(id);
            writer.Write(body.ToArray());
            writer.Flush();
        }

        public void ProcessMessages()
        {
            while (m_tcp != null && (m_iAwaited > 0 || m_tcp.Available > 0))
            {
                int length = m_reader.ReadInt32();
                ushort id = m_reader.ReadUInt16();
                byte[] body = m_reader.ReadBytes(length);
                m_iAwaited--;
                OnMessageDelegate handler;
                if (m_handlers.TryGetValue(id, out handler))
                {
                    handler(new BinaryReader(new MemoryStream(body)));
                }
            }
        }
    }
}
