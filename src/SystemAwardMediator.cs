/*
 * Shows floating reward popups, each an icon plus a count, that fly from a world position.
 * CreateGetGold builds one popup per call and hands it to a SystemAwardControl. ShowFlyAward reads
 * the pending awards from TaskMediator and schedules one CreateGetGold per entry, half a second
 * apart, at the player's position. The icon, label and control fields always refer to the newest
 * popup, so the fly-word registration has to follow creation within the same call.
 */
using UnityEngine;
using System.Collections.Generic;
using DataTable;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class SystemAwardMediator : BillboardMediator
{
    private CSprite m_sprItemIcon;
    private CLabel m_labItemText;
    private string spriteName = string.Empty;
    private SystemAwardControl control;
    private Dictionary<uint, int> m_awardDic = new Dictionary<uint, int>();

    private int awardIndex = 0;
    private int awardCount = 0;
    private uint m_callbackindex;

    public SystemAwardMediator() : base("(DynamicComponent)publicaward")
    {
    }

    public void CreateGetGold(Vector3 npcPos, uint itemid, int number, FlyWordType Type = FlyWordType.GoldItem)
    {
        if (m_pDymComponent == null)
            return;

        CPanel panel = m_pDymComponent.AddItem("component_publicaward", true);

        panel.LocalPosition = Vector3.zero;
        control = panel.ElementObj.GetComponent<SystemAwardControl>();
        if (null == control)
        {
            control = panel.ElementObj.AddComponent<SystemAwardControl>();
        }
        m_sprItemIcon = panel.GetElementBase("(Sprite)awardthings") as CSprite;
        m_labItemText = panel.GetElementBase("(Label)awardnumber") as CLabel;
        

        m_sprItemIcon.SetAlpha(1);
        m_labItemText.SetAlpha = 1;

        string spritename = string.Empty;
        string text = "x" + number.ToString();

        // The id is looked up as an item first, then as equipment, and equipment also gets its
        // display name in front. So 3 of an item shows x3, while equipment shows its name followed
        // by x3. If neither table has the id, the text is the count alone and no icon is set.
        CItemLoader loader = SingletonObject<CStaticDownload<CItemLoader>>.GetInst().GetStaticInfo(itemid);
        if (loader != null)
        {
            spritename = loader.GetIcon();
        }
        else
        {
            CEquipLoader equipLoader = SingletonObject<CStaticDownload<CEquipLoader>>.GetInst().GetStaticInfo(itemid);
            if (equipLoader != null)
            {
                text = equipLoader.GetShowName() + text;
                spritename = equipLoader.GetIcon();
            }
            else
            {
                MyLog.LogError("id is wrong ,can't find it in item and equip");
            }
        }
        if (!string.IsNullOrEmpty(spritename))
        {
            m_sprItemIcon.SetSprite(spritename, false);
            m_sprItemIcon.SetSpriteSize(new Vector2(32, 32));
        }
        else
        {
            MyLog.LogError("task award item's sprite is null");
        }

        m_labItemText.Text = text;

        CPlayer player = SingletonObject<CPlayer>.GetInst();

        // The flight starts above npcPos by the local player's avaterBodyHeight.
        Vector3 startPos = new Vector3(npcPos.x, npcPos.y + player.avaterBodyHeight, npcPos.z);
        control.SetFlyword(panel, this, startPos);

        GetSpriteName(Type);

        if (!isOpen)
        {
            Open();
        }
    }

    /// <summary>
    /// Clears the control's word list, then registers the newest icon and label with it.
    /// </summary>
    private void GetGoldItem()
    {
        //第一步先清除
        control.ClearWordList();

        //第二步给左右的sprite添加东西
        control.SetWordArray(m_sprItemIcon.ElementObj);
        control.SetWordArray(m_labItemText.ElementObj);
    }
    private void GetSpriteName(FlyWordType type)
    {
        GetGoldItem();
        control.GetGoldItem(FlyWordType.GoldItem);
    }

    /// <summary>
    /// Delays grow by 0.5 s per entry, counting from awardIndex, so three awards fire at 0.5, 1.0
    /// and 1.5 s.
    /// </summary>
    public void ShowFlyAward()
    {
        TaskMediator taskMediator = SingletonObject<TaskMediator>.GetInst();
        m_awardDic = taskMediator.AwardListDic;

        awardCount = m_awardDic.Count;

        foreach (var item in m_awardDic)
        {           
            m_callbackindex = SingletonObject<UnityCallBackManager>.GetInst().AddCallBack(0.5f * (awardIndex + 1), this.onCreatCallBack, item);
            awardIndex++;
        }
    }

    /// <summary>
    /// args[0] is the KeyValuePair passed at scheduling: the item id as Key and the amount as
    /// Value.
    /// </summary>
    private void onCreatCallBack(params object[] args)
    {
        KeyValuePair<uint, int> info = (KeyValuePair<uint, int>)args[0];

        CPlayer player = SingletonObject<CPlayer>.GetInst();
        this.CreateGetGold(player.avatarPosition, info.Key, info.Value, FlyWordType.GoldItem);

        // Resets the delay counter once it equals the number of scheduled awards, as it does after
        // the scheduling loop, so the next ShowFlyAward starts again at 0.5 s.
        if (awardCount == awardIndex)
            awardIndex = 0;

        
    }

    public override void Update()
    {
        base.Update();
    }

}
