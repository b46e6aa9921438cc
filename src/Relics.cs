using UnityEngine;

// The relic screens that RelicsComponent and the upgrade states call: not written yet.

public enum RelicesUpLevelState
{
    Original,
    UpLevel,
}

public enum PopFrameType
{
    singleOkButton,
}

public class CReliceLoader
{
    public string GetReliceName() { throw new System.NotImplementedException(); }
    public uint GetKey() { throw new System.NotImplementedException(); }
    public static uint GetAllExp(uint key) { throw new System.NotImplementedException(); }
}

public class PYXItemManager
{
    public uint GetCurrentExp(uint key) { throw new System.NotImplementedException(); }
    public bool IsOpenRelics(uint key) { throw new System.NotImplementedException(); }
}

public class PYXLoading
{
    public PYXLoading(bool renderToTexture) { throw new System.NotImplementedException(); }
    public void InitPYX(CReliceLoader loader) { throw new System.NotImplementedException(); }
    public CUITexture SetUITexture { set { throw new System.NotImplementedException(); } }
    public void Release(eObjectDestroyType type) { throw new System.NotImplementedException(); }
}

public class RelicsScrollView
{
    public bool isCenter(Transform item) { throw new System.NotImplementedException(); }
}

public class RelicsMediator
{
    public RelicsScrollView ScrollView { get { throw new System.NotImplementedException(); } }
    public void TweenPositionClose() { throw new System.NotImplementedException(); }
    public void CenterOn(Transform item) { throw new System.NotImplementedException(); }
}

public class RelicsUpLevelMediator
{
    public void ShowRelics(CReliceLoader loader) { throw new System.NotImplementedException(); }
}

public class PopFrameMediator
{
    public void SetPopFrameText(string text, PopFrameType type, System.Action onOk) { throw new System.NotImplementedException(); }
}

public class RelicsLoading
{
    public bool IsActivate() { throw new System.NotImplementedException(); }
    public void Rotation() { throw new System.NotImplementedException(); }
}
