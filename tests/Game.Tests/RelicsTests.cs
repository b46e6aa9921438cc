/*
 * Checks the relic carousel and the upgrade view. It covers the example's printed entries,
 * centring, pop-up and release, and the model the upgrade view shows for an open relic and for a
 * closed one.
 */
using System.IO;
using DataTable;
using UnityEngine;
using Xunit;

public class RelicsTests
{
    [Fact]
    public void EntriesCentreShowPopUpOrReachTheUpgradeView()
    {
        StringWriter output = new StringWriter();
        Example.Relics(output);
        string text = output.ToString();

        Assert.Contains("relics=relic_1 relicsclick=button_relics relicsname=Bronze Mirror relicsplan=0.25", text);
        Assert.Contains("relics=relic_2 relicsclick=button_relics relicsname=Jade Seal relicsplan=0.25", text);
        Assert.Contains("component_relics2 centred: True", text);
        Assert.Contains("text=This relic is not open yet.", text);
        Assert.Contains("carousel shown False, upgrade view:\n  RelicsUpLevelMediator y=0: name=Bronze Mirror relics=relic_1", text.Replace("\r", ""));
        Assert.Contains("relicsname=Gold Censer relicsplan=0.00", text);
        Assert.Contains("Released, models left: False", text);
    }

    [Fact]
    public void UpgradeViewTurnsAnOpenRelicAndHidesAClosedOne()
    {
        CStaticDownload<CReliceLoader> table = SingletonObject<CStaticDownload<CReliceLoader>>.GetInst();
        // Relic 1 is set open and relic 3 closed.
        SingletonObject<PYXItemManager>.GetInst().SetRelics(1, 0, true);
        SingletonObject<PYXItemManager>.GetInst().SetRelics(3, 0, false);
        RelicsUpLevelMediator view = SingletonObject<RelicsUpLevelMediator>.GetInst();

        view.ShowRelics(table.GetStaticInfo(1));
        Transform model = GameObject.Find("RelicsLoading/relic_1").transform;
        Example.Frames(0.5f);
        // A turn of 45 degrees about y gives a quaternion y of sin(π/8), about 0.383, so the model
        // turns 90 degrees a second.
        Assert.Equal(System.Math.Sin(System.Math.PI / 8), model.localRotation.y, 3);

        view.ShowRelics(table.GetStaticInfo(3));
        // Showing another relic destroys the first model; relic 3's model is made but stays
        // inactive.
        Assert.Null(GameObject.Find("RelicsLoading/relic_1"));
        Assert.False(GameObject.Find("RelicsLoading/relic_3").activeSelf);
        view.Close();
    }
}
