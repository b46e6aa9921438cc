/*
 * Fills one row of the rank list from ranking data: name, level, job icon, rank digits and power
 * digits. The constructor adds the row panel and caches its elements once. InitEquip is then
 * called again each time the scroll view recycles the row for another rank. The row keeps the
 * shown entry, name and rank so that OnInfoButton can request that player's details later.
 */
using UnityEngine;
using XLua;
[Hotfix(HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag = GenFlag.No)]
public class RankModelEquip
{
    public RankModelEquip(CDynamicComponent component, RankScrollview rankscrollview)
    {
        // Elements are found by typed names such as "(Sprite)gs1" inside the added panel. Any
        // lookup that fails or has the wrong type leaves the field null.
        m_cpPrePanel = component.AddItem("severrankcomponent", true);
        m_spPlayer_Gs = new CSprite[6];
        m_csMy_Rank = new CSprite[4];
        m_goMy_Rank = new GameObject[2];
        // Each of the six power digit sprites maps to gs1..gs6 in left-to-right order, so index i
        // shows the i-th digit.
        for (int i = 0; i < m_spPlayer_Gs.Length; i++)
        {
            m_spPlayer_Gs[i] = m_cpPrePanel.GetElementBase("(Sprite)gs" + (i + 1)) as CSprite;
        }

        m_cbRankButton = m_cpPrePanel.GetElementBase("(Button)friendmail") as CButton;
        m_cbRankButton.SetClickDelegate(OnInfoButton);
        if (m_cbRankButton != null)
        {
            // A UIDragScrollView on the button passes drags that start on it to the rank scroll
            // view, so the list can still be dragged from the button area.
            UIDragScrollView dragSV = m_cbRankButton.ElementObj.GetComponent<UIDragScrollView>();
            if (null == dragSV)
            {
                dragSV = m_cbRankButton.ElementObj.AddComponent<UIDragScrollView>();
            }

            dragSV.scrollView = rankscrollview;
        }

        m_clPlayer_Name = m_cpPrePanel.GetElementBase("(Label)playername") as CLabel;
        m_clPlayer_Level = m_cpPrePanel.GetElementBase("(Label)playerlevelinfo") as CLabel;
        m_clCheck = m_cpPrePanel.GetElementBase("(Label)check") as CLabel;
        m_csMy_Role = m_cpPrePanel.GetElementBase("(Sprite)career") as CSprite;
        m_csGsfloor = m_cpPrePanel.GetElementBase("(Sprite)gsfloor") as CSprite;
        m_csFloor = m_cpPrePanel.GetElementBase("(Sprite)rankfloor") as CSprite;
        // The order used by SetRank is: slot 0 is the single-digit sprite, and slots 1, 2 and 3
        // hold the first, second and third digits of longer ranks.
        m_csMy_Rank[0] = m_cpPrePanel.GetElementBase("(Sprite)onerank") as CSprite;
        m_csMy_Rank[1] = m_cpPrePanel.GetElementBase("(Sprite)decaderank") as CSprite;
        m_csMy_Rank[2] = m_cpPrePanel.GetElementBase("(Sprite)unitrank") as CSprite;
        m_csMy_Rank[3] = m_cpPrePanel.GetElementBase("(Sprite)hundredrank") as CSprite;
        // These are the parents of the first two rank sprites. SetRank turns them on and off to
        // switch between the single-digit and multi-digit layouts.
        m_goMy_Rank[0] = m_csMy_Rank[0].ElementObj.transform.parent.gameObject;
        m_goMy_Rank[1] = m_csMy_Rank[1].ElementObj.transform.parent.gameObject;
        m_csRankfloor = m_cpPrePanel.GetElementBase("(Sprite)ranknumfloor") as CSprite;
    }

    public void InitEquip(int index)
    {
        // The index is the 1-based rank shown on this row, while the mediator list is 0-based. For
        // example, rank 9 reads entry 8.
        stRankData stData = SingletonObject<RankMediator>.GetInst().GetFriendMailByIndex(index - 1);
        m_strdMyData = stData;
        m_stPrename = stData.szName;
        m_iPreIndex = index;

        m_clPlayer_Name.Text = Common.SetPlayerName(stData.szName);
        m_clPlayer_Level.Text = "LV." + stData.uiLevel;
        SetMyRole(stData.uiJobId);
        // The player's own row gets floor_public3 with its own text and outline colors. Every
        // other row gets floor_public1 and the other color set. Because rows are reused, both
        // branches set every value.
        if (index == SingletonObject<RankManager>.GetInst().uiSelfRank)
        {
            m_csFloor.SetSprite("floor_public3");
            m_clCheck.SetColor(new Color(0.1254f, 0.1647f, 0.3333f));
            m_clPlayer_Name.SetColor(new Color(0.1254f, 0.1647f, 0.3333f));
            m_clPlayer_Name.MyLabel.effectColor = new Color(0.8509f, 0.847f, 1.0f);
            m_clCheck.MyLabel.effectColor = new Color(0.7254f, 0.7176f, 0.898f);
        }
        else
        {
            m_csFloor.SetSprite("floor_public1");
            m_clCheck.SetColor(new Color(0.3019f, 0.1843f, 0.098f));
            m_clPlayer_Name.SetColor(new Color(0.3019f, 0.1843f, 0.098f));
            m_clPlayer_Name.MyLabel.effectColor = new Color(0.8901f, 0.8117f, 0.6666f);
            m_clCheck.MyLabel.effectColor = new Color(1.0f, 0.9215f, 0.7758f);
        }

        SetRank(index);
        SetGs((int) stData.uiFightPower, m_spPlayer_Gs);
    }

    void SetRank(int myrank)
    {
        string rankstring = myrank.ToString();
        m_csMy_Rank[0].SetActive(true);
        // Every rank above 3 uses the faint list_public floor. Ranks 1 to 3 replace it below with
        // full-alpha medal floors.
        if (myrank > 3)
        {
            m_csRankfloor.SetSprite("list_public");
            m_csRankfloor.SetAlpha(0.3f);
        }

        // Single-digit ranks: ranks 1 to 3 show only a medal floor with the digit sprite hidden,
        // while ranks 4 to 9 show the digit as "list_N". Only the single-digit parent is left
        // active.
        if (rankstring.Length < 2)
        {
            m_csMy_Rank[0].SetActive(false);
            if (myrank == 1)
            {
                m_csRankfloor.SetSprite("list_first");
                m_csRankfloor.SetAlpha(1f);
            }
            else if (myrank == 2)
            {
                m_csRankfloor.SetSprite("list_second");
                m_csRankfloor.SetAlpha(1f);
            }
            else if (myrank == 3)
            {
                m_csRankfloor.SetSprite("list_third");
                m_csRankfloor.SetAlpha(1f);
            }
            else
            {
                m_csMy_Rank[0].SetSprite("list_" + rankstring[0], true);
                m_csMy_Rank[0].SetActive(true);
            }

            m_goMy_Rank[0].SetActive(true);
            m_goMy_Rank[1].SetActive(false);
        }
        else if (rankstring.Length < 3)
        {
            // Two digits: tens and units go into slots 1 and 2. A leading 1 starts at x = -326 and
            // any other tens digit at -332. For example, 15 uses "list_1" and "list_5" at -326.
            m_csMy_Rank[1].SetSprite("list_" + rankstring[0], true);
            m_csMy_Rank[2].SetSprite("list_" + rankstring[1], true);
            if (myrank/10 == 1)
            {
                m_csMy_Rank[1].LocalPosition = new Vector3(-326, m_csMy_Rank[1].LocalPosition.y);
            }
            else
            {
                m_csMy_Rank[1].LocalPosition = new Vector3(-332, m_csMy_Rank[1].LocalPosition.y);
            }

            // The units digit is placed right after the tens sprite, at that sprite's x plus its
            // own width, so the digits touch whatever their widths.
            m_csMy_Rank[2].LocalPosition = new Vector3(m_csMy_Rank[1].LocalPosition.x + m_csMy_Rank[1].GetSpriteSize().x, m_csMy_Rank[2].LocalPosition.y);
            m_goMy_Rank[0].SetActive(false);
            m_goMy_Rank[1].SetActive(true);
            m_csMy_Rank[3].SetActive(false);
        }
        else
        {
            // Ranks of three or more characters come here and use the first three. A leading 1
            // starts at -340 and other hundreds digits at -334; each later digit is chained by the
            // width of the one before it.
            m_csMy_Rank[1].SetSprite("list_" + rankstring[0], true);
            m_csMy_Rank[2].SetSprite("list_" + rankstring[1], true);
            m_csMy_Rank[3].SetSprite("list_" + rankstring[2], true);
            if (myrank/100 == 1)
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
    /// Maps the four known job ids to profession icons. Any other id logs an error and leaves the
    /// icon from the row's previous use.
    /// </summary>
    void SetMyRole(uint jobid)
    {
        switch (jobid)
        {
            case 11000001:
                m_csMy_Role.SetSprite("professionicon_cike1");
                break;
            case 11000004:
                m_csMy_Role.SetSprite("professionicon_kuangzhanshi1");
                break;
            case 11000002:
                m_csMy_Role.SetSprite("professionicon_shengwushi1");
                break;
            case 11000003:
                m_csMy_Role.SetSprite("professionicon_fashi1");
                break;
            default:
                MyLog.LogError("Error: have no this job id");
                break;
        }
    }

    void SetGs(int gsnum, CSprite[] gsSprites)
    {
        // The value is capped at 999999 because only six digit sprites exist.
        if (gsnum > 999999)
        {
            gsnum = 999999;
        }
        string gs = gsnum.ToString();
        // The backing width grows by 20 per digit, starting from 50. For example, 12345 has 5
        // digits and gives a width of 150.
        m_csGsfloor.SetSpriteSize(new Vector2(50 + 20*gs.Length, m_csGsfloor.GetSpriteSize().y));
        for (int i = 0; i < gsSprites.Length; i++)
        {
            gsSprites[i].SetActive(true);
        }

        for (int i = 0; i < gs.Length; i++)
        {
            gsSprites[i].SetSprite("number_power_" + gs[i]);
        }

        // Sprites past the last digit are hidden again after all six were shown, so a shorter
        // value leaves no stale digits behind.
        for (int i = gs.Length; i < gsSprites.Length; i++)
        {
            gsSprites[i].SetActive(false);
        }
    }

    /// <summary>
    /// This relies on InitEquip having stored the row's data. It hides the rank view, hands the
    /// name and rank to the info mediator, then asks the manager for this player's full info.
    /// </summary>
    public void OnInfoButton(CButton button)
    {
        if (button == null)
        {
            return;
        }

        SingletonObject<RankMediator>.GetInst().Enable(false);
        SingletonObject<RankInfoMediator>.GetInst().Name = m_stPrename;
        SingletonObject<RankInfoMediator>.GetInst().RankValue = m_iPreIndex;

        SingletonObject<RankManager>.GetInst().Requestponeplayerinfo(m_strdMyData);
    }

    /// <summary>
    /// Get Panel
    /// </summary>
    public CPanel GetPanel()
    {
        return m_cpPrePanel;
    }

    /// <summary>
    /// Get Position
    /// </summary>
    public Vector3 GetPositionX()
    {
        // Returns the row's whole local position vector, not only x.
        return m_cpPrePanel.ElementObj.transform.localPosition;
    }
    /// <summary>
    /// Get Transform
    /// </summary>
    public Transform GetTransform()
    {
        return m_cpPrePanel.ElementObj.transform;
    }
    /// <summary>
    /// rank buttom
    /// </summary>
    private CButton m_cbRankButton;
    /// <summary>
    /// player name
    /// </summary>
    private CLabel m_clPlayer_Name;
    /// <summary>
    /// player level
    /// </summary>
    private CLabel m_clPlayer_Level;
    /// <summary>
    /// check label
    /// </summary>
    private CLabel m_clCheck;
    /// <summary>
    /// my role sprite
    /// </summary>
    private CSprite m_csMy_Role;
    /// <summary>
    /// my floor sprite
    /// </summary>
    private CSprite m_csFloor;
    /// <summary>
    /// my rank sprites
    /// </summary>
    private CSprite[] m_csMy_Rank;
    /// <summary>
    /// my rank obj
    /// </summary>
    private GameObject[] m_goMy_Rank;
    /// <summary>
    /// rank floor
    /// </summary>
    private CSprite m_csRankfloor;
    /// <summary>
    /// player gs sprites
    /// </summary>
    private CSprite[] m_spPlayer_Gs;
    /// <summary>
    /// gs floor
    /// </summary>
    private CSprite m_csGsfloor;
    /// <summary>
    /// self panel
    /// </summary>
    private CPanel m_cpPrePanel;
    /// <summary>
    /// my data
    /// </summary>
    private stRankData m_strdMyData;
    /// <summary>
    /// my name
    /// </summary>
    private string m_stPrename;

    /// <summary>
    /// pre index
    /// </summary>
    private int m_iPreIndex;
}
