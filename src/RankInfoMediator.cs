/*
 * Shows one ranked player's detail panel: rank title, name, a 3D avatar rendered into a UI
 * texture, rank digits drawn with sprites, eight stat labels and combat power. AddEvent looks up
 * every widget once, and it must run before SetInfo, which reads them. A caller first sets Name,
 * IsServe and RankValue, then calls Open and SetInfo. Open and Close both configure a FastBlur
 * effect on the UI camera. Close releases the avatar and re-enables the RankMediator list.
 */
using UnityEngine;
using XLua;
using DataTable;
using GameClient;
using System;


[Hotfix]
[LuaCallCSharp]
public class RankInfoMediator : BaseMediator
{

    private CLabel m_clRank_Type;
    private CLabel m_clName;

    private CUITexture m_avatarRender;
    private AvatarLoading m_alAvatar;

    private CSprite m_csRank_Value_Floor;
    /// <summary>
    /// Index 0 is the lone sprite for single-character ranks; indices 1 to 3 hold the first, second
    /// and third characters of longer ranks, laid out left to right.
    /// </summary>
    private CSprite[] m_csRank_Value;

    /// <summary>
    /// Parents of m_csRank_Value[0] and [1]; SetRank switches between the single-digit layout and
    /// the multi-digit layout by toggling these two objects.
    /// </summary>
    private GameObject[] m_goMy_Rank;

    /// <summary>
    /// Eight stat labels. SetInfoValue fills them by index, and that order differs from the order
    /// the fields are read.
    /// </summary>
    private CLabel[] m_clInfo_Value;

    private CButton m_cbClose;

    private CLabel m_clGs;

    private string m_name;
    private bool m_bIsServe ;
    private Int32 m_iRankvalue = 0;

    /// <summary>
    /// Camera that receives the FastBlur effect in Open and Close.
    /// </summary>
    private Camera imageCamera;

    public RankInfoMediator()
    {
    }

    protected override void AddEvent()
    {
        base.AddEvent();
        // Arrays are sized to exactly the number of widgets assigned below, so adding a widget
        // means growing the array too.
        m_csRank_Value = new CSprite[4];
        m_clInfo_Value = new CLabel[8];
        m_goMy_Rank = new GameObject[2];
        m_clRank_Type = panel.GetElementBase("(Label)name") as CLabel;
        m_clName = panel.GetElementBase("(Label)namedesc") as CLabel;
        m_avatarRender = panel.GetElementBase("(Texture)partner") as CUITexture;
        
        m_csRank_Value_Floor = panel.GetElementBase("(Sprite)ranknumfloor") as CSprite;
        m_csRank_Value[0] = panel.GetElementBase("(Sprite)toponerank") as CSprite;
        m_csRank_Value[1] = panel.GetElementBase("(Sprite)topdecaderank") as CSprite;
        m_csRank_Value[2] = panel.GetElementBase("(Sprite)topunitrank") as CSprite;
        m_csRank_Value[3] = panel.GetElementBase("(Sprite)tophundredrank") as CSprite;

        // The digit groups are taken as the parent objects of the first two rank sprites, so those
        // sprites must sit directly under their group in the prefab.
        m_goMy_Rank[0] = m_csRank_Value[0].ElementObj.transform.parent.gameObject;
        m_goMy_Rank[1] = m_csRank_Value[1].ElementObj.transform.parent.gameObject;

        m_clInfo_Value[0] = panel.GetElementBase("(Label)hpnum") as CLabel;
        m_clInfo_Value[1] = panel.GetElementBase("(Label)acttctnum") as CLabel;
        m_clInfo_Value[2] = panel.GetElementBase("(Label)mingzhongnum") as CLabel;
        m_clInfo_Value[3] = panel.GetElementBase("(Label)baojinum") as CLabel;
        m_clInfo_Value[4] = panel.GetElementBase("(Label)baoshangnum") as CLabel;
        m_clInfo_Value[5] = panel.GetElementBase("(Label)dennum") as CLabel;
        m_clInfo_Value[6] = panel.GetElementBase("(Label)shanbinum") as CLabel;
        m_clInfo_Value[7] = panel.GetElementBase("(Label)yidongnum") as CLabel;

        m_clGs = panel.GetElementBase("(Label)fightvalue") as CLabel;

        m_cbClose = panel.GetElementBase("(Button)fullscreen") as CButton;

        // GameObject.Find returns null when the path is missing, and GetComponent would then
        // throw, so this camera must exist when the panel is built.
        imageCamera = GameObject.Find("UIRoot(2D)(2)/UICamera")
            .GetComponent<Camera>();

        m_cbClose.SetFullScreenButton();
        m_cbClose.SetClickDelegate(Close);
    }

    public override void Open()
    {
        base.Open();
        SingletonObject<ImageEffectManager>.GetInst().CreateImageEffect(imageCamera, eImageEffect.FastBlur, 24);
        SingletonObject<ImageEffectManager>.GetInst().SetFastBlurParam(1, 3, 0.25f);
    }

    /// <summary>
    /// 屏幕模糊的回调函数
    /// </summary>
    void callback(params object[] args)
    {
        SingletonObject<ImageEffectManager>.GetInst().CreateImageEffect(imageCamera, eImageEffect.FastBlur, 24);
        SingletonObject<ImageEffectManager>.GetInst().SetFastBlurParam(1, 3, 0.25f);
    }

    public void SetInfo(stPlyerData playerdata)
    {
        // IsServe only selects which of the two text ids labels the rank type.
        if(IsServe)
        {
            m_clRank_Type.Text = CGUITextLoader.GetText(9999174);
        }
        else
        {
            m_clRank_Type.Text = CGUITextLoader.GetText(9999175);
        }

        // Name and RankValue come from the properties, not from playerdata, so they must be
        // assigned before this call.
        m_clName.Text = Common.SetPlayerName(this.Name);

        

        CreateAvatar(playerdata.uiJobId, playerdata.uiClothesId, playerdata.uiWeaponId);
        SetRank(RankValue);
        SetInfoValue(playerdata);

        m_clGs.Text = (playerdata.uiFight).ToString();
    }

    /// <summary>
    /// The avatar is built only while m_alAvatar is null. Later calls with other ids leave the
    /// current model in place until Close releases it.
    /// </summary>
    void CreateAvatar(uint jobType, uint clothes, uint weapon , string strStage = null)
    {
        if(m_alAvatar == null)
        {
            m_alAvatar = new AvatarLoading(true);
            m_alAvatar.Init();
            m_alAvatar.CreateAvatar(strStage, jobType, clothes, weapon);
            // The model is placed at a fixed world position, and its camera output is routed into
            // m_avatarRender for display in the panel.
            m_alAvatar.SetPosition(new Vector3(1000, 3000, 0));
            m_alAvatar.MovePos = new Vector3(0, 0, 1000);
            m_alAvatar.CameraTrans.localPosition = new Vector3(1.04f, 0.55f, -1.35f);
            m_alAvatar.SetUITexture = m_avatarRender;
        }
    }

    /// <summary>
    /// Picks the layout from the length of the decimal string; a minus sign counts as a character.
    /// Example: 7 gives the floor sprite list_public and the single sprite list_7. 15 shows list_1
    /// then list_5, starting at x -325.
    /// </summary>
    void SetRank(int myrank)
    {
        string rankstring = myrank.ToString();
        m_csRank_Value_Floor.SetAlpha(1);
        // Ranks 1 to 3 get medal floor sprites below; every rank above 3 uses the plain floor. For
        // 0 or less the floor keeps whatever sprite it had before.
        if(myrank > 3)
        {
            m_csRank_Value_Floor.SetSprite("list_public", false);
        }

        if(rankstring.Length < 2)
        {
            // For ranks 1, 2 and 3 this group is hidden again, so only the medal floor shows.
            m_goMy_Rank[0].SetActive(true);
            if(myrank == 1)
            {
                m_csRank_Value_Floor.SetSprite("list_first",false);
                m_goMy_Rank[0].SetActive(false);
            }
            else if(myrank == 2)
            {
                m_csRank_Value_Floor.SetSprite("list_second",false);
                m_goMy_Rank[0].SetActive(false);
            }
            else if(myrank == 3)
            {
                m_csRank_Value_Floor.SetSprite("list_third",false);
                m_goMy_Rank[0].SetActive(false);
            }
            else
            {
                m_csRank_Value[0].SetSprite("list_" + rankstring[0], true);
            }
            m_goMy_Rank[1].SetActive(false);
        }
        else if(rankstring.Length < 3)
        {
            m_csRank_Value[1].SetSprite("list_" + rankstring[0], true);
            m_csRank_Value[2].SetSprite("list_" + rankstring[1], true);
            // A leading 1 starts at -325 and any other leading digit at -319, so the horizontal
            // offset depends on the first digit.
            if(myrank / 10 == 1)
            {
                m_csRank_Value[1].LocalPosition = new Vector3(-325, m_csRank_Value[1].LocalPosition.y);
            }
            else
            {
                m_csRank_Value[1].LocalPosition = new Vector3(-319, m_csRank_Value[1].LocalPosition.y);
            }
            // Each following digit starts where the previous sprite ends, so spacing follows the
            // actual sprite widths.
            m_csRank_Value[2].LocalPosition = new Vector3(m_csRank_Value[1].LocalPosition.x + m_csRank_Value[1].GetSpriteSize().x, m_csRank_Value[2].LocalPosition.y);

            m_goMy_Rank[0].SetActive(false);
            m_goMy_Rank[1].SetActive(true);
            // The third-digit sprite is hidden here because it may still be active from an earlier
            // three-digit rank.
            m_csRank_Value[3].SetActive(false);
        }
        else
        {
            m_csRank_Value[1].SetSprite("list_" + rankstring[0], true);
            m_csRank_Value[2].SetSprite("list_" + rankstring[1], true);
            m_csRank_Value[3].SetSprite("list_" + rankstring[2], true);
            if(myrank / 100 == 1)
            {
                m_csRank_Value[1].LocalPosition = new Vector3(-325, m_csRank_Value[1].LocalPosition.y);
            }
            else
            {
                m_csRank_Value[1].LocalPosition = new Vector3(-319, m_csRank_Value[1].LocalPosition.y);
            }
            m_csRank_Value[2].LocalPosition = new Vector3(m_csRank_Value[1].LocalPosition.x + m_csRank_Value[1].GetSpriteSize().x, m_csRank_Value[2].LocalPosition.y);
            m_csRank_Value[3].LocalPosition = new Vector3(m_csRank_Value[2].LocalPosition.x + m_csRank_Value[2].GetSpriteSize().x, m_csRank_Value[3].LocalPosition.y);
            m_goMy_Rank[0].SetActive(false);
            m_goMy_Rank[1].SetActive(true);
            m_csRank_Value[3].SetActive(true);
        }
    }

    void SetInfoValue(stPlyerData data)
    {
        m_clInfo_Value[0].Text = data.uiHp.ToString();
        m_clInfo_Value[1].Text = data.uiAttack.ToString();
        m_clInfo_Value[5].Text = data.uiDefense.ToString();
        m_clInfo_Value[2].Text = data.uiHit.ToString();
        m_clInfo_Value[6].Text = data.uiDodge.ToString();
        m_clInfo_Value[3].Text = data.uiCritRate.ToString();
        // Crit damage is scaled by 100 and shown as a whole percentage: 2 becomes "200%". Speed is
        // scaled the same way but shown without a sign.
        m_clInfo_Value[4].Text = (data.uiCritHurt * 100.0).ToString("f0") + "%";
        m_clInfo_Value[7].Text = ((int)(data.uiSpeed * 100.0)).ToString();
    }

    public override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// The avatar must be released before the reference is cleared so the next SetInfo builds a
    /// fresh one. base.Close runs last, after the rank list has been re-enabled.
    /// </summary>
    public override void Close(CButton source = null)
    {
        if(m_alAvatar != null)
        {
            m_alAvatar.Release(eObjectDestroyType.Memory);
            m_alAvatar = null;
        }
        SingletonObject<ImageEffectManager>.GetInst().CreateImageEffect(imageCamera, eImageEffect.FastBlur, 24);
        SingletonObject<ImageEffectManager>.GetInst().SetFastBlurParam(1, 3, 0.25f);
        SingletonObject<RankMediator>.GetInst().Shadow();
        SingletonObject<RankMediator>.GetInst().Enable(true);
        base.Close(source);

    }

    public string Name
    {
        set { m_name = value; }
        get { return m_name; }       
    }

    public bool IsServe 
    { 
        set { m_bIsServe = value; }
        get { return m_bIsServe; } 
    }

    public int RankValue 
    { 
        set { m_iRankvalue = value; }
        get { return m_iRankvalue; } 
    }
}
