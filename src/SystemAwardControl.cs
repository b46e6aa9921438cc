using UnityEngine;

public enum FlyWordType
{
    GoldItem,
}

/// <summary>Flies an award panel's words off: not written yet.</summary>
public class SystemAwardControl : MonoBehaviour
{
    public void SetFlyword(CPanel panel, SystemAwardMediator mediator, Vector3 start) { throw new System.NotImplementedException(); }
    public void ClearWordList() { throw new System.NotImplementedException(); }
    public void SetWordArray(GameObject word) { throw new System.NotImplementedException(); }
    public void GetGoldItem(FlyWordType type) { throw new System.NotImplementedException(); }
}
