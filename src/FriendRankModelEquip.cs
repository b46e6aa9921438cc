/*
 * Fills one row of a rank list. The constructor instantiates the row prefab inside a dynamic
 * component, looks up its name, level, job, rank-digit and power-digit elements, and hooks the
 * info button into the owning scroll view so that drags on it still scroll. InitEquip then rebinds
 * the row to a stRankData and a displayed rank, and the scroll view calls it again each time it
 * recycles the row. The stored record is what the info button later sends. The position and
 * transform accessors let the scroll view sort and move rows.
 */
using UnityEngine;
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class FriendRankModelEquip 
{
    
    private CButton m_cbRankButton;

    private CLabel m_clPlayer_Name;
    private CLabel m_clPlayer_Level;
    private CLabel m_clPlayer_Role;
    private CSprite m_spPlayer_Num;
    /// <summary>
    /// Six digit sprites for fight power, one per decimal place from the left; SetGs hides the ones
    /// beyond the value's length.
    /// </summary>
    private CSprite[] m_spPlayer_Gs;
    private PartnerLoading m_avatarLoadingInfo;


    /// <summary>
    /// Digit slots for ranks from 4 up: m_csRankFour alone shows 4–9, One and Two show two-digit
    /// ranks, and One, Two and Three show three-digit ranks.
    /// </summary>
    private CSprite m_csRankOne;
    private CSprite m_csRankTwo;
    private CSprite m_csRankThree;
    private CSprite m_csRankFour;

    private CPanel m_cpPrePanel = null;

    /// <summary>
    /// The record bound by the latest InitEquip, sent with the info request on click; until
    /// InitEquip runs it holds the default stRankData.
    /// </summary>
    private stRankData m_strdMyData;
    public FriendRankModelEquip(CDynamicComponent component, FriendRankScroview rankscrollview)
    {

        m_cpPrePanel = component.AddItem("component_rankplayerinform", true);
        m_spPlayer_Gs = new CSprite[6];
        for (int i = 0; i < m_spPlayer_Gs.Length; i++)
        {
            // Element names join a fixed 1 with i + 1, so i = 0 looks up compowernumber11 and i =
            // 5 looks up compowernumber16.
            m_spPlayer_Gs[i] = m_cpPrePanel.GetElementBase("(Sprite)compowernumber1" + (i + 1).ToString()) as CSprite;
        }
        m_cbRankButton = m_cpPrePanel.GetElementBase("(Button)otherinfo") as CButton;
        m_cbRankButton.SetClickDelegate(OnInfoButton);
        if (m_cbRankButton != null)
        {
            // Points the button's UIDragScrollView at the rank scroll view, adding one if absent,
            // so a drag that starts on the button scrolls the list.
            UIDragScrollView uidsv = m_cbRankButton.ElementObj.GetComponent<UIDragScrollView>();
            if (null == uidsv)
            {
                uidsv = m_cbRankButton.ElementObj.AddComponent<UIDragScrollView>();
            }
            uidsv.scrollView = rankscrollview;
        }
        
        m_clPlayer_Name = m_cpPrePanel.GetElementBase("(Label)playername") as CLabel;
        m_clPlayer_Level = m_cpPrePanel.GetElementBase("(Label)playerlevelinfo") as CLabel;
        m_clPlayer_Role = m_cpPrePanel.GetElementBase("(Label)playerroleinfo") as CLabel;

        m_spPlayer_Num = m_cpPrePanel.GetElementBase("(Sprite)ranknum") as CSprite;

        m_csRankOne = m_cpPrePanel.GetElementBase("(Sprite)ranknum1") as CSprite;
        m_csRankTwo = m_cpPrePanel.GetElementBase("(Sprite)ranknum2") as CSprite;
        m_csRankThree = m_cpPrePanel.GetElementBase("(Sprite)ranknum3") as CSprite;
        m_csRankFour = m_cpPrePanel.GetElementBase("(Sprite)ranknum4") as CSprite;

    }
    /// <summary>
    /// index is the displayed rank, not a list position; the scroll view passes the data index plus
    /// one plus PageNum × 5.
    /// </summary>
    public void InitEquip(int index, stRankData rankdata)
    {  
        m_strdMyData = rankdata;
        m_clPlayer_Name.Text = Common.SetPlayerName(rankdata.szName);
        this.m_clPlayer_Level.Text = rankdata.uiLevel.ToString();
        SetMyRole(rankdata.uiJobId);
        SetRank(index);
        SetGs((int)rankdata.uiFightPower, this.m_spPlayer_Gs);
    }
    /// <summary>
    /// 设置排名阿拉伯数字
    /// </summary>
    /// <param name="rank"></param>
    private void SetRank(int rank)
    {
        // Ranks 1–3 use one named sprite on m_spPlayer_Num and hide every digit slot; each branch
        // sets the visibility of all five sprites, so a recycled row keeps nothing from its
        // previous rank.
        if (rank < 4)
        {
            this.m_spPlayer_Num.SetActive(true);
            this.m_csRankThree.SetActive(false);
            this.m_csRankTwo.SetActive(false);
            this.m_csRankOne.SetActive(false);
            this.m_csRankFour.SetActive(false);
            switch (rank)
            {
                case 1:
                    this.m_spPlayer_Num.SetSprite("ranking_1st");
                    break;
                case 2:
                    this.m_spPlayer_Num.SetSprite("ranking_2nd");
                    break;
                case 3:
                    this.m_spPlayer_Num.SetSprite("ranking_3rd");
                    break;
            }
        }
        else if (rank < 10)
        {
            this.m_spPlayer_Num.SetActive(false);
            this.m_csRankThree.SetActive(false);
            this.m_csRankTwo.SetActive(false);
            this.m_csRankOne.SetActive(false);
            this.m_csRankFour.SetActive(true);
            this.m_csRankFour.SetSprite("ranking_" + rank.ToString());
        }
        else if (rank <= 99)
        {
            this.m_spPlayer_Num.SetActive(false);
            this.m_csRankThree.SetActive(false);
            this.m_csRankTwo.SetActive(true);
            this.m_csRankOne.SetActive(true);
            this.m_csRankFour.SetActive(false);
            string ranktemp=rank.ToString();
            this.m_csRankTwo.SetSprite("ranking_" + ranktemp[1]);
            this.m_csRankOne.SetSprite("ranking_" + ranktemp[0]);
        }
        else
        {
            this.m_spPlayer_Num.SetActive(false);
            this.m_csRankThree.SetActive(true);
            this.m_csRankTwo.SetActive(true);
            this.m_csRankOne.SetActive(true);
            this.m_csRankFour.SetActive(false);
            string ranktemp = rank.ToString();
            this.m_csRankOne.SetSprite("ranking_" + ranktemp[0]);
            this.m_csRankTwo.SetSprite("ranking_" + ranktemp[1]);
            this.m_csRankThree.SetSprite("ranking_" + ranktemp[2]);
        }
    }
    /// <summary>
    /// 设置职业
    /// </summary>
    /// <param name="jobid"></param>
    private void SetMyRole(uint jobid)
    {
        // Each of the four recognised job ids maps to its own localized text id; any other id only
        // logs an error and leaves the label's previous text.
        switch (jobid)
        {
            case 11000001:
                this.m_clPlayer_Role.Text = CGUITextLoader.GetText(9999170u);
                break;
            case 11000004:
                this.m_clPlayer_Role.Text = CGUITextLoader.GetText(9999171u);
                break;
            case 11000002:
                this.m_clPlayer_Role.Text = CGUITextLoader.GetText(9999172u);
                break;
            case 11000003:
                this.m_clPlayer_Role.Text = CGUITextLoader.GetText(9999173u);
                break;
            default:
                MyLog.LogError("Error: have no this job id");
                break;
        }
    }
    /// <summary>
    /// 设置GS
    /// </summary>
    /// <param name="gsnum"></param>
    /// <param name="gsSprites"></param>
    private void SetGs(int gsnum, CSprite[] gsSprites)
    {
        // Capping at 999999 limits the value to six digits, one per sprite in the six-element
        // array.
        if (gsnum > 999999)
        {
            gsnum = 999999;
        }
        // All sprites are shown first, then each digit gets its sprite and the rest are hidden;
        // for 12345, sprites 0–4 get fighting_1 to fighting_5 and sprite 5 is hidden.
        for (int i = 0; i < gsSprites.Length; i++)
        {
            gsSprites[i].SetActive(true);
        }
        string gsnumtemp = gsnum.ToString();
        for (int i = 0; i < gsnumtemp.Length; i++)
        {
            gsSprites[i].SetSprite("fighting_" + gsnumtemp[i]);
        }
        for (int i = gsnumtemp.Length; i < gsSprites.Length; i++)
        {
            gsSprites[i].SetActive(false);
        }
    }
    /// <summary>
    /// 点击查看玩家信息的按钮
    /// </summary>
    /// <param name="button"></param>
    public void OnInfoButton(CButton button)
    {
        // Opens the player info view, then asks RankManager for the details of the record bound by
        // the latest InitEquip.
        if (button == null) return;
        SingletonObject<PlayerBaseInforMediator>.GetInst().Open();
        SingletonObject<RankManager>.GetInst().Requestponeplayerinfo(m_strdMyData);
    }

    public CPanel GetPanel()
    {
        return m_cpPrePanel;
    }
    
    /// <summary>
    /// Returns the full local position; the scroll view sorts rows by its y.
    /// </summary>
    public Vector3 GetPositionX()
    {
        return m_cpPrePanel.ElementObj.transform.localPosition;
    }
    public Transform GetTransform()
    {
        return m_cpPrePanel.ElementObj.transform;
    }
   

}
