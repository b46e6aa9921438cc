/*
 * Defines the rank protocol's message ids and bodies. Each body writes its fields with
 * BinaryWriter and reads them back with BinaryReader in one fixed order, so a class's Write and
 * Read must stay in step. Requests and replies with the same last digit are named as a pair, 1001
 * with 2001 and so on.
 */
using System.Collections.Generic;
using System.IO;

namespace Protocol
{
    public enum ClientMsgID : ushort
    {
        REQ_ALLRANKLIST = 1001,
        REQ_FRIENDRANKLIST = 1002,
        REQ_PLAYERRANKINFO = 1003,
    }

    public enum GateMsgID : ushort
    {
        ACK_ALLRANKLIST = 2001,
        ACK_FRIENDRANKLIST = 2002,
        ACK_PLAYERRANKINFO = 2003,
    }

    /// <summary>A message body, written and read the same way by the client and the server.</summary>
    public abstract class Message
    {
        public abstract void Write(BinaryWriter bw);
        public abstract void Read(BinaryReader br);
    }

    public class C2GReqAllRankList : Message
    {
        /// <summary>The first rank wanted, from 1.</summary>
        public uint uiStart;
        /// <summary>
        /// BinaryWriter always writes a uint as four little-endian bytes.
        /// </summary>
        public override void Write(BinaryWriter bw) { bw.Write(uiStart); }
        public override void Read(BinaryReader br) { uiStart = br.ReadUInt32(); }
    }

    /// <summary>
    /// It adds no fields, so on the wire it matches the all-players request except for the message
    /// id it is sent under.
    /// </summary>
    public class C2GReqFriendRankList : C2GReqAllRankList
    {
    }

    public class C2GReqPlayerRankInfo : Message
    {
        public uint uiPlayerId;
        public override void Write(BinaryWriter bw) { bw.Write(uiPlayerId); }
        public override void Read(BinaryReader br) { uiPlayerId = br.ReadUInt32(); }
    }

    public class RankEntry
    {
        public string szName;
        public uint uiFightPower;
        public uint uiPlayerId;
        public uint uiLevel;
    }

    public class G2CAckAllRankList : Message
    {
        public List<RankEntry> sRankList = new List<RankEntry>();
        public uint uiSelfRank;

        public override void Write(BinaryWriter bw)
        {
            // The count goes first as a 4-byte int, then each entry as a length-prefixed string
            // and three uints, then uiSelfRank. One entry named "Ann" takes 4 + (1 + 3 + 12) + 4 =
            // 24 bytes.
            bw.Write(sRankList.Count);
            foreach (RankEntry e in sRankList)
            {
                bw.Write(e.szName);
                bw.Write(e.uiFightPower);
                bw.Write(e.uiPlayerId);
                bw.Write(e.uiLevel);
            }
            bw.Write(uiSelfRank);
        }

        public override void Read(BinaryReader br)
        {
            // Clearing first keeps a reused object from holding old entries. A count of zero or
            // below reads no entries.
            sRankList.Clear();
            for (int i = br.ReadInt32(); i > 0; i--)
            {
                sRankList.Add(new RankEntry { szName = br.ReadString(), uiFightPower = br.ReadUInt32(), uiPlayerId = br.ReadUInt32(), uiLevel = br.ReadUInt32() });
            }
            uiSelfRank = br.ReadUInt32();
        }
    }

    public class G2CAckFriendRankList : G2CAckAllRankList
    {
    }

    public class G2CAckPlayerRankInfo : Message
    {
        public uint uiHp, uiAtt, uiDef, uiHit, uiDodge, uiCrit, uiExp, uiClothesId, uiWeaponId;
        public float fCritHurt, fSpeed;

        public override void Write(BinaryWriter bw)
        {
            // Nine uints then two floats, 44 bytes in all, in the order Read takes them back.
            foreach (uint v in new[] { uiHp, uiAtt, uiDef, uiHit, uiDodge, uiCrit, uiExp, uiClothesId, uiWeaponId })
            {
                bw.Write(v);
            }
            bw.Write(fCritHurt);
            bw.Write(fSpeed);
        }

        public override void Read(BinaryReader br)
        {
            uiHp = br.ReadUInt32();
            uiAtt = br.ReadUInt32();
            uiDef = br.ReadUInt32();
            uiHit = br.ReadUInt32();
            uiDodge = br.ReadUInt32();
            uiCrit = br.ReadUInt32();
            uiExp = br.ReadUInt32();
            uiClothesId = br.ReadUInt32();
            uiWeaponId = br.ReadUInt32();
            fCritHurt = br.ReadSingle();
            fSpeed = br.ReadSingle();
        }
    }
}
