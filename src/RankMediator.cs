/*
 * Runs a ranking window with an all-server tab and a friend tab, both filled from RankManager's
 * mstRankBriefData. AddEvent binds the panel elements and must run before Open, which blurs the UI
 * camera, selects the server tab and requests page 1 from RankManager. When data arrive,
 * InitResource and InitAvatar copy the list into an index list and dictionary that
 * GetFriendMailByIndex reads. InitAvatar then starts a loop between Update and a timed callback
 * that builds up to eight RankModelEquip rows, one every m_fDelay_Time seconds, before re-enabling
 * the shared RankScrollview. A separate strip shows the local player's name, rank digits, level,
 * job icon and GS digits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoTable;
using AutoLocalization;

[XLua.LuaCallCSharp]
[XLua.Hotfix]
public class RankMediator : BaseMediator
{
    private CButton m_cbClose = null;
    private CButton m_cbMyinfo = null;
    private CTabButton m_ctAllsever_Rank = null;
    private CTabButton m_ctFriend_Rank = null;
    
    private UIPanel m_uipMyinfoPanel = null;
    private UIPanel m_uipServerPanel = null;
    
    private CLabel m_clPreName = null; 
    private CLabel m_clMy_Level_Num = null; 
    
    private CSprite m_csMy_Role = null;
    
    /// <summary>
    /// Index 0 is the single-digit sprite used for ranks 4 to 9, and indices 1 to 3 are the first,
    /// second and third digits of two- or three-digit ranks.
    /// </summary>
    private CSprite[] m_csMy_Rank = null;
    /// <summary>
    /// Parent objects of m_csMy_Rank[0] and m_csMy_Rank[1]: element 0 is the single-digit group and
    /// element 1 the multi-digit group, and SetMyRank switches between them.
    /// </summary>
    private GameObject[] m_goMy_Rank = null;
    private GameObject m_goMyInfo = null;
    
    private CSprite m_csRankfloor = null;
    private CSprite m_csGsfloor = null; 
    
    /// <summary>
    /// Two decorative frames around the my-info strip; EnableMyRank and Myinfo flip their Y scale
    /// when the strip sits at the bottom.
    /// </summary>
    private CSprite[] m_csMy_Frame = null;
    
    private CSprite m_csChooseMail = null;
    private CSprite m_csChooseSMail = null;
    private CSprite m_csNoChooseMail = null;
    private CSprite m_csNoChooseSMail = null;
    
    /// <summary>
    /// Six GS digit sprites; SetGs caps the value at 999999 so the digits never exceed this array.
    /// </summary>
    private CSprite[] m_csMy_Gs = null;
    
    private CDynamicComponent m_rankSeverModelComponent = null;
    private CDynamicComponent m_rankFriendModelComponent = null;

    public CDynamicComponent RankSeverModelComponent
    {
        get { return m_rankSeverModelComponent; }
    }

     public CDynamicComponent RankFriendModelComponent
    {
        get { return m_rankFriendModelComponent; }
    }

    private RankScrollview m_rsRankScrollview = null;
    
    private List<RankModelEquip> m_rmeRankList = new List<RankModelEquip>();
    private List<FriendRankModelEquip> m_frmeRankList = new List<FriendRankModelEquip>();
    
    private int m_iRankPage = 0;
    /// <summary>
    /// True while the friend tab is active; it picks which dynamic component new rows go into and
    /// what Init receives on the scroll view.
    /// </summary>
    private bool m_bIsFriend = false;

    private bool m_bPreType = false;
    
    private Camera imageCamera;

    /// <summary>
    /// Render queue shared by every effect passed to onCreatFinish; 0 means it has not been
    /// computed yet.
    /// </summary>
    private int m_iQueue = 0;
    
    stRankData m_strkRankData = new stRankData();

    /// <summary>
    /// Positions into m_ipFriendMailDic; InitResource and InitAvatar rebuild both from RankManager
    /// for either tab, so the friend prefix does not limit them to friend data.
    /// </summary>
    private List<int> m_iFriendMailIndexList = new List<int>();
    private List<int> m_iSystemMailIndexList = new List<int>();
    private Dictionary<int, stRankData> m_ipFriendMailDic = new Dictionary<int, stRankData>();
    private Dictionary<int, stRankData> m_ipSystemMailDic = new Dictionary<int, stRankData>();

    /// <summary>
    /// Seconds between creating successive rank rows in CreateUpdate.
    /// </summary>
    private float m_fDelay_Time = 0.05f;

    #region Create Init
    public RankMediator()
    {

    }

    public override void Open()
    {
        base.Open();
        // Re-registers with RankManager and sets m_bClear before requesting page 1 of the server
        // ranking, so the view starts from an empty list.
        SingletonObject<RankManager>.GetInst().Regest();
        m_ctAllsever_Rank.ToggleValue = true;
        SingletonObject<RankManager>.GetInst().m_bClear = true;
        SingletonObject<RankManager>.GetInst().Requestpplayerinfo(1);

        // Keeps the my-info panel two depth steps above the scrolling list so it draws over the
        // rows.
        m_uipMyinfoPanel.depth = m_uipServerPanel.depth + 2;

        Shadow();

        GameObject plvl = panel.FindChild("containgroup/systemmail/systemmaillist");
        if (null != plvl)
        {
            m_rsRankScrollview = plvl.GetComponent<RankScrollview>();
            if (null == m_rsRankScrollview)
            {
                m_rsRankScrollview = plvl.AddComponent<RankScrollview>();
            }
        }

        // Frees any particle effects left on the tab sprites before they are shown or hidden
        // again.
        if (m_csChooseSMail.EffectObj != null)
        {
            m_csChooseSMail.ReleaceParticle();
        }
        if (m_csChooseMail.EffectObj != null)
        {
            m_csChooseMail.ReleaceParticle();
        }
        m_csChooseSMail.SetActive(true);
        m_csChooseMail.SetActive(false);
        m_csNoChooseSMail.SetActive(false);
        m_csNoChooseMail.SetActive(true);
        m_bIsFriend = false;
    }
    public void Shadow()
    {
        SingletonObject<ImageEffectManager>.GetInst().CreateImageEffect(imageCamera, eImageEffect.FastBlur, 8);
        SingletonObject<ImageEffectManager>.GetInst().SetFastBlurParam(1,3.0f,0.25f);
    }
    protected override void AddEvent()
    {
        base.AddEvent();
        
        // Array sizes match the number of elements bound below: six GS digits, four rank sprites,
        // two frames and two rank groups.
        m_csMy_Gs = new CSprite[6];
        m_csMy_Rank = new CSprite[4];
        m_csMy_Frame = new CSprite[2];
        m_goMy_Rank = new GameObject[2];
        for (int i = 0; i < m_csMy_Gs.Length; i++)
        {
            m_csMy_Gs[i] = panel.GetElementBase("(Sprite)topgs" + (i + 1)) as CSprite;
        }

        m_cbMyinfo = panel.GetElementBase("(Button)myinfo") as CButton;
        m_csMy_Rank[0] = panel.GetElementBase("(Sprite)toponerank") as CSprite;
        m_csMy_Rank[1] = panel.GetElementBase("(Sprite)topdecaderank") as CSprite;
        m_csMy_Rank[2] = panel.GetElementBase("(Sprite)topunitrank") as CSprite;
        m_csMy_Rank[3] = panel.GetElementBase("(Sprite)tophundredrank") as CSprite;
        m_csChooseMail = panel.GetElementBase("(Sprite)choosemail") as CSprite;
        m_csChooseSMail = panel.GetElementBase("(Sprite)schoosemail") as CSprite;
        m_csNoChooseMail = panel.GetElementBase("(Sprite)nochoosemail") as CSprite;
        m_csNoChooseSMail = panel.GetElementBase("(Sprite)snochoosemail") as CSprite;
       
        m_csMy_Frame[0] = panel.GetElementBase("(Sprite)topleftframe") as CSprite;
        m_csMy_Frame[1] = panel.GetElementBase("(Sprite)toprightframe") as CSprite;
        
        m_cbClose = panel.GetElementBase("(Button)Close") as CButton;
        
        // The rank groups are the parent objects of the first two digit sprites, so showing or
        // hiding a group covers every digit sprite under it.
        m_goMy_Rank[0] = m_csMy_Rank[0].ElementObj.transform.parent.gameObject;
        m_goMy_Rank[1] = m_csMy_Rank[1].ElementObj.transform.parent.gameObject;
        m_clMy_Level_Num = panel.GetElementBase("(Label)mylevelinfo") as CLabel;

        m_cbMyinfo.SetClickDelegate(OnMyinfo);
        
        m_goMyInfo = m_clMy_Level_Num.ElementObj.transform.parent.gameObject;
        

        m_ctAllsever_Rank = panel.GetElementBase("(TabButton)systemmail") as CTabButton;
        m_ctAllsever_Rank.SetClickDelegate(OnAllSever_Rank);
        m_ctFriend_Rank = panel.GetElementBase("(TabButton)friendmail") as CTabButton;
        m_ctFriend_Rank.SetClickDelegate(OnFriendManager);
        // The server tab is the default selection.
        m_bPreType = true; 

        m_rankSeverModelComponent = panel.GetElementBase("(DynamicComponent)systemmailgrid") as CDynamicComponent;
        m_rankFriendModelComponent = panel.GetElementBase("(DynamicComponent)friendmailgrid") as CDynamicComponent;

        GameObject plvl = panel.FindChild("containgroup/systemmail/systemmaillist");
        if (null != plvl)
        {
            m_rsRankScrollview = plvl.GetComponent<RankScrollview>();
            if (null == m_rsRankScrollview)
            {
                m_rsRankScrollview = plvl.AddComponent<RankScrollview>();
            }
        }

        m_csChooseSMail.SetActive(true);
        m_csChooseMail.SetActive(false);
        m_csNoChooseSMail.SetActive(false);
        m_csNoChooseMail.SetActive(true);

        // Both UIPanels are cached here so Open can set their relative depth.
        m_uipServerPanel = plvl.GetComponent<UIPanel>();
        m_uipMyinfoPanel = m_goMyInfo.transform.parent.gameObject.GetComponent<UIPanel>();
        
        m_clPreName = panel.GetElementBase("(Label)name") as CLabel;
        m_csMy_Role = panel.GetElementBase("(Sprite)topcareer") as CSprite;

        m_csRankfloor = panel.GetElementBase("(Sprite)topranknumfloor") as CSprite;
        m_csGsfloor = panel.GetElementBase("(Sprite)topgsfloor") as CSprite;
        
        // Close is bound here and can later be detached or reattached through Enable.
        m_cbClose.SetFullScreenButton();
        m_cbClose.SetClickDelegate(Close);

        m_bIsFriend = false;
        m_iRankPage = 0;

        // Camera that Shadow blurs; it is found by its scene path each time the panel binds.
        imageCamera = GameObject.Find("UIRoot(2D)(1)/UICamera").GetComponent<Camera>();

    }
    private void OnAllSever_Rank(CTabButton tabbutton)
    {
        if (tabbutton == null)
        {
            return;
        }
        
        // Switching tabs re-registers with RankManager, points the scroll view at the server list,
        // shows the server-tab sprites and asks again for page 1.
        SingletonObject<RankManager>.GetInst().Regest();
                
        GameObject plvl = panel.FindChild("containgroup/systemmail/systemmaillist");
        if (null != plvl)
        {
            m_rsRankScrollview = plvl.GetComponent<RankScrollview>();
            if (null == m_rsRankScrollview)
            {
                m_rsRankScrollview = plvl.AddComponent<RankScrollview>();
            }
        }

        m_csChooseSMail.SetActive(true);
        m_csChooseMail.SetActive(false);
        m_csNoChooseSMail.SetActive(false);
        m_csNoChooseMail.SetActive(true);

        m_iRankPage = 0;
        SingletonObject<RankManager>.GetInst().Requestpplayerinfo(1);
        m_bIsFriend = false;
        if (m_csChooseSMail.EffectObj != null)
        {
            m_csChooseSMail.ReleaceParticle();
        }
        if (m_csChooseMail.EffectObj != null)
        {
            m_csChooseMail.ReleaceParticle();
        }
    }
    /// <summary>
    /// Places the effect just below the sprite's draw call, at finalRenderQueue - 5. The queue is
    /// computed only while m_iQueue is 0, so it is fixed by the first sprite with a draw call and
    /// reused after that: later sprites get the same queue.
    /// </summary>
    void onCreatFinish(params object[] args)
    {
        CSprite spr = args[0] as CSprite;
        if (spr != null)
        {
            // The queue component is added only once, so repeated calls for the same effect reuse
            // it.
            UIEffectRendererQueueManage renderqueue = spr.EffectObj.EffectObj.GetComponent<UIEffectRendererQueueManage>();
            if (renderqueue == null)
            {
                renderqueue = spr.EffectObj.EffectObj.AddComponent<UIEffectRendererQueueManage>();
            }
            if (m_iQueue == 0 && spr.MySprite.drawCall != null)
            {
                m_iQueue = spr.MySprite.drawCall.finalRenderQueue - 5;
            }
            renderqueue.RendererQueue = m_iQueue;
            renderqueue.enabled = true;
        }
    }
    /// <summary>
    /// Sends the local player's own record to RankManager: the name and self rank go to
    /// RankInfoMediator, and name, GS, job, level and player id go into m_strkRankData before
    /// Requestponeplayerinfo is called.
    /// </summary>
    private void OnMyinfo(CButton mybutton)
    {
        if (mybutton == null)
        {
            return;
        }
                 
        CPlayer player = SingletonObject<CPlayer>.GetInst();
        if (player == null)
        {
            return;
        }
        
		stHomeAvatarInfo homeinfo = player.GetHomeAvatarInfo();
        SingletonObject<RankInfoMediator>.GetInst().Name = homeinfo.szPlayerName;
        SingletonObject<RankInfoMediator>.GetInst().RankValue = (int)SingletonObject<RankManager>.GetInst().uiSelfRank;
        m_strkRankData.szName =Common.SetPlayerName( homeinfo.szPlayerName);
        
        m_strkRankData.uiFightPower = player.GetPlayerGS();
        
        m_strkRankData.uiJobId = homeinfo.uiPlayerJob;
        m_strkRankData.uiLevel = homeinfo.uiPlayerLevel;

        // If no login avatar exists, the error is logged and m_strkRankData keeps whatever
        // uiPlayerId it already held, because it is a field that is reused between calls.
        if (SingletonObject<LoginScene>.GetInst().GetCurrentLoginAvatar() != null)
        {
            m_strkRankData.uiPlayerId = SingletonObject<LoginScene>.GetInst().GetCurrentLoginAvatar().uiPlayerId;
        }
        else
        {
            MyLog.LogError(" SingletonObject<LoginScene>.GetInst().GetCurrentLoginAvatar() is null");
        }

        SingletonObject<RankManager>.GetInst().Requestponeplayerinfo(m_strkRankData);
    }
    /// <summary>
    /// Mirrors OnAllSever_Rank for the friend list: it points the scroll view at the friend list
    /// and sets m_bIsFriend before requesting page 1 of friend data.
    /// </summary>
    private void OnFriendManager(CTabButton tabbutton)
    {
        if (tabbutton == null)
        {
            return;
        }

        SingletonObject<RankManager>.GetInst().Regest();
        GameObject plvl = panel.FindChild("containgroup/friendmail/friendmaillist");
        
        if (null != plvl)
        {
            m_rsRankScrollview = plvl.GetComponent<RankScrollview>();
            if (null == m_rsRankScrollview)
            {
                m_rsRankScrollview = plvl.AddComponent<RankScrollview>();
            }
        }
        
        m_bIsFriend = true;

        SingletonObject<RankManager>.GetInst().Requestfplayerinfo(1);
        m_csChooseSMail.SetActive(false);
        m_csChooseMail.SetActive(true);
        m_csNoChooseSMail.SetActive(true);
        m_csNoChooseMail.SetActive(false);
        m_iRankPage = 0;
        if (m_csChooseSMail.EffectObj != null)
        {
            m_csChooseSMail.ReleaceParticle();
        }
        if (m_csChooseMail.EffectObj != null)
        {
            m_csChooseMail.ReleaceParticle();
        }
    }
    #endregion

    /// <summary>
    /// Detaches the close handler by setting it to null when enable is false, and restores Close
    /// when enable is true.
    /// </summary>
    public void Enable(bool enable)
    {
        if (enable)
        {
            m_cbClose.SetClickDelegate(Close);
        }
        else
        {
            m_cbClose.SetClickDelegate(null);
        }
    }

    #region beChanged
    /// <summary>
    /// Empties both row lists and the items of both dynamic components, leaving the view blank
    /// before new data arrive.
    /// </summary>
    public void Regist()
    {
        if (m_frmeRankList != null)
        {
            m_frmeRankList.Clear();
        }
        if (m_rmeRankList != null)
        {
            m_rmeRankList.Clear();
        }
        m_rankFriendModelComponent.ClearItem();
        m_rankSeverModelComponent.ClearItem();
    }
    /// <summary>
    /// 从服务器接受到的排行榜数据
    /// </summary>
    public void InitResource(int x)
    {
        // Rebuilds the index list and dictionary from RankManager; because each key is the row's
        // position, keys are always unique and index n maps to row n.
        List<stRankData> rankList = SingletonObject<RankManager>.GetInst().mstRankBriefData;
        
        m_iFriendMailIndexList.Clear();
        m_ipFriendMailDic.Clear();
            for(int i = 0, imax = rankList.Count; i < imax; ++i)
            {
                m_iFriendMailIndexList.Add(i);
                m_ipFriendMailDic.Add(i, rankList[i]);
            }

        // The scroll view's maximum row count comes from the caller and is not checked against the
        // length of rankList.
        m_rsRankScrollview.mMaxNum = x;

    }

    /// <summary>
    ///  头像摆放位置的确定
    /// </summary>
    public void InitAvatar()
    {
        // Fills the my-info strip at the top position but keeps it hidden while the rows are
        // rebuilt.
        Myinfo(true,false);
        // RankInfoMediator is told whether the server list (true) or the friend list (false) is
        // shown.
        m_bPreType = !m_bIsFriend;
        SingletonObject<RankInfoMediator>.GetInst().IsServe = m_bPreType;
        
        m_rankSeverModelComponent.ClearItem();
        m_rankFriendModelComponent.ClearItem();
        List<stRankData> rankList = SingletonObject<RankManager>.GetInst().mstRankBriefData;
        int num = rankList.Count;
        MyLog.LogError(num);
        
        m_iFriendMailIndexList.Clear();
        m_ipFriendMailDic.Clear();
        for (int i = 0, imax = rankList.Count; i < imax; ++i)
        {
            m_iFriendMailIndexList.Add(i);
            m_ipFriendMailDic.Add(i, rankList[i]);
        }
        if (m_bIsFriend == false)
        {
            m_rmeRankList.Clear();
        }
        else
        {
            m_frmeRankList.Clear();
            m_rmeRankList.Clear();
        }
        
        // Caps the staggered creation at eight rows. Rows are numbered from 1, so the stop value
        // is upper + 1. With 20 rows, m_iRankCount is 9 and rows 1 to 8 are built. With 3 rows, it
        // is 4 and rows 1 to 3 are built.
        int upper = (num > 8 ? 8 : num);
        m_iRankCount = upper+1;
        m_iPreIndex = 1;
        m_bStartUpdate = true;
    }

    private bool m_bStartUpdate = false;
    private int m_iPreIndex = 0;
    public override void Update()
    {
        base.Update();
        CreateUpdate();
    }
    private uint m_uiCreate_Index = 0;
    private int m_iRankCount = 0;
    /// <summary>
    /// Handles one step each time m_bStartUpdate is set. It disables scrolling, builds row
    /// m_iPreIndex if that row is still below m_iRankCount, and schedules OnDelayCreatCallBack,
    /// which either sets the flag again or ends the loop.
    /// </summary>
    private void CreateUpdate()
    {
        if (m_bStartUpdate == true)
        {
	        // Scrolling stays disabled until OnDelayCreatCallBack finishes the loop.
	        m_rsRankScrollview.enabled = false;
            m_bStartUpdate = false;

            RankModelEquip rme = null;
            if(m_iPreIndex < m_iRankCount)
            {
                if (!m_bIsFriend)
                {
                    rme = new RankModelEquip(m_rankSeverModelComponent, m_rsRankScrollview);
                }
                else
                {
                    rme = new RankModelEquip(m_rankFriendModelComponent, m_rsRankScrollview);
                }
                rme.InitEquip(m_iPreIndex);
                m_rmeRankList.Add(rme);
            }
            if (rme != null)
            {
                // Rows stack 110 units apart downward from the first row: row 1 sits at y 0 and
                // row 3 at y -220.
                rme.GetTransform().localPosition = new Vector3(0, -110 * Mathf.Abs(m_iPreIndex - 1), 0);
            }
            if (m_uiCreate_Index != 0)
            {
                // Cancels a pending callback before adding a new one, so only one delay is waiting
                // at a time.
                SingletonObject<UnityCallBackManager>.GetInst().RemoveCallBack(m_uiCreate_Index);
            }
            m_uiCreate_Index = SingletonObject<UnityCallBackManager>.GetInst().AddCallBack(m_fDelay_Time, OnDelayCreatCallBack);
        }
    }
    /// <summary>
    /// With m_iRankCount 4, rows 1, 2 and 3 are built in turn. The next step reaches 4, builds
    /// nothing and schedules once more. That callback sees 4 == 4 and enables the scroll view. With
    /// no data, m_iRankCount is 1, so nothing is built and the first callback ends the loop.
    /// </summary>
    private void OnDelayCreatCallBack(params object[] args)
    {
        if (m_iPreIndex == m_iRankCount)
        {
            if (m_uiCreate_Index != 0)
            {
                SingletonObject<UnityCallBackManager>.GetInst().RemoveCallBack(m_uiCreate_Index);
            }
        	m_rsRankScrollview.enabled = true;
            m_rsRankScrollview.movement = UIScrollView.Movement.Vertical;
            m_rsRankScrollview.DynamicComponent = m_rankSeverModelComponent.ElementObj.transform;
            // Init gets true for the server list and false for the friend list.
            m_rsRankScrollview.Init(!m_bIsFriend);
        }
        else
        {
            m_iPreIndex += 1;
            m_bStartUpdate = true;
        }
        // Runs on every tick, so the list snaps back to its start position after each new row.
        m_rsRankScrollview.ResetPosition();
    }
    /// <summary>
    /// Reinitialises the scroll view for the server list; OnfRespositon does the same with
    /// Init(false) for the friend list.
    /// </summary>
    private void OnRespositon()
    {
        m_rsRankScrollview.ResetPosition();
        m_rsRankScrollview.movement = UIScrollView.Movement.Vertical;
        m_rsRankScrollview.DynamicComponent = m_rankSeverModelComponent.ElementObj.transform;
        m_rsRankScrollview.Init(true);
    }
    private void OnfRespositon()
    {
        m_rsRankScrollview.ResetPosition();
        m_rsRankScrollview.movement = UIScrollView.Movement.Vertical;
        m_rsRankScrollview.DynamicComponent = m_rankSeverModelComponent.ElementObj.transform;
        m_rsRankScrollview.Init(false);
    }
    #endregion
     public override void Close(CButton source = null)
     {
         // Removes and releases the blur that Shadow created before the base class closes the
         // panel.
         SingletonObject<ImageEffectManager>.GetInst().CloseEffect();
         SingletonObject<ImageEffectManager>.GetInst().Release();
         base.Close(source);
     }

     public void SetPreName(string prename)
     {
         m_clPreName.Text = prename;
     }

     /// <summary>
     /// Shows or hides the my-info strip. At the top it sits at y 0 with frames unflipped; at the
     /// bottom it sits at y -640 with both frames flipped on Y. Frame 1 is always mirrored on X.
     /// </summary>
     public void EnableMyRank(bool isTop, bool enabel)
     {
         m_goMyInfo.SetActive(enabel);

         if (isTop)
         {
             m_goMyInfo.transform.localPosition = new Vector3(m_goMyInfo.transform.localPosition.x, 0);
             m_csMy_Frame[0].LocalScale = Vector3.one;
             m_csMy_Frame[1].LocalScale = new Vector3(-1, 1, 1);
         }
         else
         {
             m_goMyInfo.transform.localPosition= new Vector3(m_goMyInfo.transform.localPosition.x, -640);
             m_csMy_Frame[0].LocalScale = new Vector3(1, -1, 1);
             m_csMy_Frame[1].LocalScale = new Vector3(-1, -1, 1);
         }
     }

     public void Myinfo(bool isTop, bool enable)
     {
         // Turns the strip off and on again before applying enable. If no player exists, only that
         // active state and nothing else is changed.
         m_goMyInfo.SetActive(false);
         m_goMyInfo.SetActive(true);

         m_goMyInfo.SetActive(enable);

         CPlayer player = SingletonObject<CPlayer>.GetInst();
         if (player == null)
         {
             return;
         }

		stHomeAvatarInfo homeinfo = player.GetHomeAvatarInfo();
        // The top position is y 305 and the bottom is y -335, with the frames flipped as in
        // EnableMyRank.
        if (isTop)
         {
             m_goMyInfo.transform.localPosition = new Vector3(m_goMyInfo.transform.localPosition.x, 305);
             m_csMy_Frame[0].LocalScale = Vector3.one;
             m_csMy_Frame[1].LocalScale = new Vector3(-1, 1, 1);
         }
         else
         {
             m_goMyInfo.transform.localPosition = new Vector3(m_goMyInfo.transform.localPosition.x, -335);
             m_csMy_Frame[0].LocalScale = new Vector3(1, -1, 1);
             m_csMy_Frame[1].LocalScale = new Vector3(-1, -1, 1);
         }

         SetPreName(Common.SetPlayerName( homeinfo.szPlayerName));
         SetMyRank(SingletonObject<RankManager>.GetInst().uiSelfRank);
         m_clMy_Level_Num.Text = "LV." + homeinfo.uiPlayerLevel;
         SetMyRole();
         SetGs((int)player.GetPlayerGS());
     }
     /// <summary>
     /// 自身排名
     /// </summary>
     public void SetMyRank(uint myrank)
     {
         // The rank is drawn digit by digit from its decimal string, using sprites named "list_"
         // plus the digit character.
         string rank = myrank.ToString();
         // Any rank above 3 uses the plain floor at 30% alpha; ranks 1 to 3 replace it below with
         // their own floor sprite at full alpha.
         if (myrank > 3)
         {
             m_csRankfloor.SetSprite("list_public", false);
             m_csRankfloor.SetAlpha(0.3f);
         }
             
         if (rank.Length < 2)
         {
             // Rank 0 hides the single-digit group and leaves the floor sprite as it was.
             if (myrank == 0)
             {
                 m_goMy_Rank[0].SetActive(false);
             }
             else if (myrank == 1)
             {
                 m_goMy_Rank[0].SetActive(false);
                 m_csRankfloor.SetSprite("list_first", false);
                 m_csRankfloor.SetAlpha(1);
             }
             else if(myrank == 2)
             {
                 m_goMy_Rank[0].SetActive(false);
                 m_csRankfloor.SetSprite("list_second", false);
                 m_csRankfloor.SetAlpha(1);
             }
             else if (myrank == 3)
             {
                 m_goMy_Rank[0].SetActive(false);
                 m_csRankfloor.SetSprite("list_third", false);
                 m_csRankfloor.SetAlpha(1);
             }
             else
             {
                 m_goMy_Rank[0].SetActive(true);
                 m_csMy_Rank[0].SetSprite("list_" + rank[0],true);
             }
             m_goMy_Rank[1].SetActive(false);
         }
         else if (rank.Length < 3)
         {
             m_csMy_Rank[1].SetSprite("list_" + rank[0], true);
             m_csMy_Rank[2].SetSprite("list_" + rank[1], true);
             // The first of two digits starts at x -326 for ranks 10 to 19 and at -332 otherwise.
             // The second digit is placed at the first digit's x plus its sprite width. For rank
             // 25, list_2 sits at -332 and list_5 at -332 plus the width of list_2.
             if ((myrank / 10) == 1)
             {
                 m_csMy_Rank[1].LocalPosition = new Vector3(-326, m_csMy_Rank[1].LocalPosition.y);
             }
             else
             {
                 m_csMy_Rank[1].LocalPosition = new Vector3(-332, m_csMy_Rank[1].LocalPosition.y);
             }
             
             m_csMy_Rank[2].LocalPosition = new Vector3(m_csMy_Rank[1].LocalPosition.x + m_csMy_Rank[1].GetSpriteSize().x, m_csMy_Rank[2].LocalPosition.y);
             m_goMy_Rank[0].SetActive(false);
             m_goMy_Rank[1].SetActive(true);
             m_csMy_Rank[3].SetActive(false);
         }
         else
         {
             m_csMy_Rank[1].SetSprite("list_" + rank[0], true);
             m_csMy_Rank[2].SetSprite("list_" + rank[1], true);
             m_csMy_Rank[3].SetSprite("list_" + rank[2], true);
             // Three digits start at x -340 for ranks 100 to 199 and at -334 otherwise, and each
             // later digit follows the previous one by that one's sprite width.
             if ((myrank / 100) == 1)
             {
                 m_csMy_Rank[1].LocalPosition = new Vector3(-340, m_csMy_Rank[1].LocalPosition.y);
             }
             else
             {
                 m_csMy_Rank[1].LocalPosition = new Vector3(-334, m_csMy_Rank[1].LocalPosition.y);
             }
             
             m_csMy_Rank[2].LocalPosition = new Vector3(m_csMy_Rank[1].LocalPosition.x + m_csMy_Rank[1].GetSpriteSize().x, m_csMy_Rank[2].LocalPosition.y);
             m_csMy_Rank[3].LocalPosition = new Vector3(m_csMy_Rank[2].LocalPosition.x + m_csMy_Rank[2].GetSpriteSize().x, m_csMy_Rank[3].LocalPosition.y);
             m_goMy_Rank[0].SetActive(false);
             m_goMy_Rank[1].SetActive(true);
             m_csMy_Rank[3].SetActive(true);
         }
     }
     /// <summary>
     /// 职⼈⻆色
     /// </summary>
     private void SetMyRole()
     {
         CPlayer player = SingletonObject<CPlayer>.GetInst();
         if (player == null)
         {
             return;
         }

		stHomeAvatarInfo homeinfo = player.GetHomeAvatarInfo();
         // Maps the job id to its career icon; an unknown id logs an error and leaves the previous
         // icon in place.
         switch (homeinfo.uiPlayerJob)
         {
             case 11000001:
                 // 刺客
                 m_csMy_Role.SetSprite("professionicon_cike1", false);
                 break;
             case 11000004:
                 // 剑⼠
                 m_csMy_Role.SetSprite("professionicon_kuangzhanshi1", false);
                 break;
             case 11000002:
                 // 战⼠
                 m_csMy_Role.SetSprite("professionicon_shengwushi1", false);
                 break;
             case 11000003:
                 m_csMy_Role.SetSprite("professionicon_fashi1", false);
                 // 法师
                 break;
             default:
                 MyLog.LogError("Error: have no this job id");
                 break;
         }
     }
     /// <summary>
     /// 战⼒显⽰
     /// </summary>
     private void SetGs(int gsnum)
     {
         if (gsnum > 999999)
         {
             gsnum = 999999;
         }
         string gs = gsnum.ToString();
         // The floor widens by 20 per digit over a base of 50: 12345 has five digits, giving a
         // width of 150.
         m_csGsfloor.SetSpriteSize(new Vector2(50 + 20 * (gs.Length),m_csGsfloor.GetSpriteSize().y));

         // Every digit sprite is shown first. The first gs.Length sprites are then set to digits
         // and the rest are hidden, so a shorter value leaves no stale digits.
         for (int i = 0; i < m_csMy_Gs.Length; ++i)
         {
             m_csMy_Gs[i].SetActive(true);
         }
         int index = 0;
         while (index < gs.Length)
         {
             m_csMy_Gs[index].SetSprite("number_power_" + gs[index], false);
             ++index;
         }
         while (index < m_csMy_Gs.Length)
         {
             m_csMy_Gs[index].SetActive(false);
             ++index;
         }
     }
     /// <summary>
     /// Returns a default stRankData when index is out of range or has no dictionary entry, so
     /// callers always receive a value.
     /// </summary>
     public stRankData GetFriendMailByIndex(int index)
     {
         stRankData result = new stRankData();
         if (index < 0 || index >= m_iFriendMailIndexList.Count)
         {
             return result;
         }
         int i = m_iFriendMailIndexList[index];
         if (m_ipFriendMailDic.ContainsKey(i))
         {
             return m_ipFriendMailDic[i];
         }
         return result;
     }

     #region get
     public stRankData SetRankData
     {
         set { m_strkRankData = value; }
     }

     public bool IsFriend
     {
         get {return m_bIsFriend; }
     }

     public int PageNum
     {
         get { return m_iRankPage; }
         set { m_iRankPage = value; }
     }

     /// <summary>
     /// Returns the live row list, not a copy, so changes made by callers affect this mediator.
     /// </summary>
     public List<RankModelEquip> ComponentList
     {
         get { return m_rmeRankList; }
     }
     #endregion
}
