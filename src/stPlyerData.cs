/// <summary>A ranked player's details, shown by RankInfoMediator.</summary>
public struct stPlyerData
{
    public uint isOnline;
    public uint uiFight;
    public uint uiLevel;
    public uint uiJobId;
    public uint uiAttack;
    public uint uiClothesId;
    /// <summary>
    /// uiCritHurt and uiSpeed are whole numbers here, while G2CAckPlayerRankInfo carries fCritHurt
    /// and fSpeed as floats, so copying between them needs a conversion.
    /// </summary>
    public uint uiCritHurt;
    public uint uiCritRate;
    public uint uiCurExp;
    public uint uiDefense;
    public uint uiDodge;
    public uint uiHit;
    public uint uiHp;
    public uint uiSpeed;
    public uint uiWeaponId;
}
