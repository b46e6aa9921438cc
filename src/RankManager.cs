/*
 * Client side of the ranking feature. It registers handlers for the all-ranks, friend-ranks and
 * single-player replies, and it sends the matching requests. List replies append entries to
 * mstRankBriefData, store the caller's own rank and drive RankMediator. The flags m_bClear,
 * m_binit and m_bisfirst decide whether a reply replaces the list or extends it. A single-player
 * reply fills m_stpdPlyerData, which Requestponeplayerinfo partly filled before sending, and then
 * opens RankInfoMediator. Regest resets the list and flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Protocol;
using Network;
using XLua;
using DataTable;

[Hotfix]
[LuaCallCSharp]
public class RankManager : SingletonObject<RankManager>
{
    /// <summary>
    /// Caller's own rank as reported by the last non-empty list reply.
    /// </summary>
    public uint uiSelfRank = 0;

    public int m_iScrollType = 0;
    /// <summary>
    /// When set, the next non-empty list reply replaces mstRankBriefData instead of appending to
    /// it.
    /// </summary>
    public bool m_bClear = false;
    //粗略信息成员
    public List<stRankData> mstRankBriefData = new List<stRankData>();

    /// <summary>
    /// One shared instance is reused for every detail request, so fields one request doesn't set
    /// keep their previous values.
    /// </summary>
    private stPlyerData m_stpdPlyerData = new stPlyerData();

    public bool m_binit = true;

    public bool m_bisfirst = true;

    public void RegisteMessages(NetworkClient pClient)
    {
        pClient.AddOnMessageHandler((int)GateMsgID.ACK_ALLRANKLIST, ResultRankInfo, true);
        pClient.AddOnMessageHandler((int)GateMsgID.ACK_PLAYERRANKINFO, ResultOneRankInfo, true);
		pClient.AddOnMessageHandler((int)GateMsgID.ACK_FRIENDRANKLIST, ResultFriendRankInfo, true);
    }

    /// <summary>
    /// Resets to the state before the first page: the next non-empty reply appends and also
    /// triggers InitAvatar once.
    /// </summary>
    public void Regest()
    {
        this.m_bClear = false;
        this.m_binit = true;
        m_bisfirst = true;
        mstRankBriefData.Clear();
    }

    private void ResultRankInfo(BinaryReader br)
    {
        G2CAckAllRankList pro = new G2CAckAllRankList();
        pro.Read(br);

        // An empty reply is ignored entirely: list, self rank and flags stay as they were.
        if (pro.sRankList.Count > 0)
        {
            if (this.m_bClear)
            {
                mstRankBriefData.Clear();
                this.m_bClear = false;
                this.m_binit = true;
            }
            else
                this.m_binit = false;
            for (int i = 0, iCount = pro.sRankList.Count; i < iCount; ++i)
            {
                stRankData rankData = new stRankData();
                rankData.szName = pro.sRankList[i].szName;
                rankData.uiFightPower = pro.sRankList[i].uiFightPower;
                // Job id is derived from the last decimal digit of the player id: id 1234567 gives
                // 7 + 11000000 = 11000007.
                rankData.uiJobId = pro.sRankList[i].uiPlayerId % 10 + 11000000;
                rankData.uiLevel = pro.sRankList[i].uiLevel;
                rankData.uiPlayerId = pro.sRankList[i].uiPlayerId;

                mstRankBriefData.Add(rankData);
                

                
            }

            uiSelfRank = pro.uiSelfRank;

            SingletonObject<RankMediator>.GetInst().SetMyRank(uiSelfRank);

            // True only when this reply replaced the list, so only the avatars are rebuilt. An
            // appended page resizes resources first, and avatars are initialised only on the first
            // page after Regest.
            if(m_binit)
            {
                SingletonObject<RankMediator>.GetInst().InitAvatar();
            }
            else
            {
                // m_binit ends true on both branches.
                m_binit = true;
                SingletonObject<RankMediator>.GetInst().InitResource(mstRankBriefData.Count);
                if(m_bisfirst)
                {
                    m_bisfirst = false;
                    SingletonObject<RankMediator>.GetInst().InitAvatar();
                }
            }
        }
    }

    private void ResultFriendRankInfo(BinaryReader br)
    {
        G2CAckFriendRankList pro = new G2CAckFriendRankList();
        pro.Read(br);

        if (pro.sRankList.Count > 0)
        {
            if (this.m_bClear)
            {
                mstRankBriefData.Clear();
                this.m_bClear = false;
                this.m_binit = true;
            }
            else
                this.m_binit = false;
            for (int i = 0, iCount = pro.sRankList.Count; i < iCount; ++i)
            {
                stRankData rankData = new stRankData();
                rankData.szName = pro.sRankList[i].szName;
                rankData.uiFightPower = pro.sRankList[i].uiFightPower;
                rankData.uiJobId = pro.sRankList[i].uiPlayerId % 10 + 11000000;       
                rankData.uiLevel = pro.sRankList[i].uiLevel;
                rankData.uiPlayerId = pro.sRankList[i].uiPlayerId;

                mstRankBriefData.Add(rankData);
            }

            uiSelfRank = pro.uiSelfRank;

            SingletonObject<RankMediator>.GetInst().SetMyRank(uiSelfRank);

            if (m_binit)
            {
                SingletonObject<RankMediator>.GetInst().InitAvatar();
            }
            else
            {
                m_binit = true;
                // Unlike the all-ranks reply, resources are always sized for 8 entries here, not
                // for the list count.
                SingletonObject<RankMediator>.GetInst().InitResource(8);
                if (m_bisfirst)
                {
                    m_bisfirst = false;
                    SingletonObject<RankMediator>.GetInst().InitAvatar();
                }
            }
        }
    }

    private void ResultOneRankInfo(BinaryReader br)
    {
        G2CAckPlayerRankInfo pro = new G2CAckPlayerRankInfo();
        pro.Read(br);

        m_stpdPlyerData.uiAttack = pro.uiAtt;
        m_stpdPlyerData.uiClothesId = pro.uiClothesId;
        // The cast truncates toward zero, so 1.75 becomes 1 before RankInfoMediator scales it by
        // 100.
        m_stpdPlyerData.uiCritHurt = (uint)pro.fCritHurt;
        m_stpdPlyerData.uiCritRate = pro.uiCrit;
        m_stpdPlyerData.uiCurExp = pro.uiExp;
        m_stpdPlyerData.uiDefense = pro.uiDef;
        m_stpdPlyerData.uiDodge = pro.uiDodge;
        m_stpdPlyerData.uiHit = pro.uiHit;
        m_stpdPlyerData.uiHp = pro.uiHp;
        m_stpdPlyerData.uiSpeed = (uint)pro.fSpeed;
        m_stpdPlyerData.uiWeaponId = pro.uiWeaponId;

        // Open runs before SetInfo, so the blur is set up before the data is filled in.
        SingletonObject<RankInfoMediator>.GetInst().Open();
        SingletonObject<RankInfoMediator>.GetInst().SetInfo(m_stpdPlyerData);
    }


    public void Requestpplayerinfo(uint uiStart)
    {
        C2GReqAllRankList pro = new C2GReqAllRankList();

        pro.uiStart = uiStart;

        NetworkClient.GetNetworkClient().SendMessage((ushort)ClientMsgID.REQ_ALLRANKLIST, (ushort)GateMsgID.ACK_ALLRANKLIST, pro);
    }
    
	public void Requestfplayerinfo(uint uiStart)
	{
		C2GReqFriendRankList pro = new C2GReqFriendRankList ();
		pro.uiStart = uiStart;

		NetworkClient.GetNetworkClient ().SendMessage ((ushort)ClientMsgID.REQ_FRIENDRANKLIST, (ushort)GateMsgID.ACK_FRIENDRANKLIST, pro); 
	}
	
    /// <summary>
    /// Copies the list entry's brief fields into m_stpdPlyerData now, because the detail reply
    /// carries only stats and equipment.
    /// </summary>
    public void Requestponeplayerinfo(stRankData predata)
    {
        C2GReqPlayerRankInfo pro = new C2GReqPlayerRankInfo();

        pro.uiPlayerId = predata.uiPlayerId;

        m_stpdPlyerData.isOnline = 1;
        m_stpdPlyerData.uiFight = predata.uiFightPower;
        SingletonObject<PlayerBaseInforMediator>.GetInst().Name = predata.szName;
        m_stpdPlyerData.uiLevel = predata.uiLevel;
        m_stpdPlyerData.uiJobId = predata.uiJobId;


        // For this one player id the brief data is stored but no request is sent, so no detail
        // panel opens.
        if (predata.uiPlayerId == 21990117)
        {
            return ;
        }

        NetworkClient.GetNetworkClient().SendMessage((ushort)ClientMsgID.REQ_PLAYERRANKINFO, (ushort)GateMsgID.ACK_PLAYERRANKINFO, pro);
    }
}
