// Plays the engine's part: lays out the shop panel and the ad objects as a scene would, lets
// Awake and FixedUpdate run, and prints what the two scripts show.
using System;
using Game.Character;
using Game.Items;
using Game.Shop;
using UITemplate;
using UnityEngine;
using UnityEngine.UI;

// Portrait 1080 by 1920 at 480 dpi, so ScreenUtils gives a ScaleRatio of 1 and a DpxRatio of
// 480/160 = 3.
Screen.width = 1080;
Screen.height = 1920;
Screen.dpi = 480;

new GameObject("ShopInfoPanelManager").AddComponent<ShopInfoPanelManager>();
var panel = new GameObject("ShopInfoPanel").AddComponent<ShopInfoPanel>();
panel.ItemName = Label(panel.transform, "ItemName");
panel.LvlRequirement = Label(panel.transform, "LvlRequirement");
panel.VipRequirement = Label(panel.transform, "VipRequirement");
panel.Description = Label(panel.transform, "Description");

// Level 5 meets the item's required 5 while VIP 1 falls short of 2, so the printout shows one
// requirement colour of each kind.
PlayerInfoManager.Level = 5;
PlayerInfoManager.VipLevel = 1;
var item = new GameItem();
item.ShopVariables.Name = "Cowboy Hat";
item.ShopVariables.Description = "Yeehaa!";
item.ShopVariables.playerLvl = 5;
item.ShopVariables.VipLvl = 2;
panel.ShowInfo(item);
foreach (var label in new[] { panel.ItemName, panel.Description, panel.LvlRequirement, panel.VipRequirement })
    Console.WriteLine("{0}: {1} {2}", label.gameObject.name, label.text, label.color);

new GameObject("AdsController").AddComponent<AdsController>();
var adsObject = new GameObject("AdsManager");
// Kept inactive while the fields below are set: the stub runs AdsManager's Awake only at
// SetActive(true), as a scene would after loading those fields.
adsObject.SetActive(false);
var ads = adsObject.AddComponent<AdsManager>();
ads.ActiveOnAwake = true;
ads.MainPanel = (RectTransform)new GameObject("MainPanel").transform;
ads.BannerPanel = (RectTransform)new GameObject("BannerPanel").transform;
new GameObject("OfflineAdsBanner").AddComponent<OfflineAdsBanner>().transform.SetParent(ads.BannerPanel);
adsObject.SetActive(true);
PrintSizes();

adsObject.SendMessage("FixedUpdate");
// Swapping width and height turns the screen to landscape, so the second FixedUpdate sees a new
// orientation.
Screen.width = 1920;
Screen.height = 1080;
adsObject.SendMessage("FixedUpdate");
PrintSizes();

ads.ShowFullscreenAdLocal();
Console.WriteLine("Invincible: {0}", AdsManager.IsInvincible());

void PrintSizes() => Console.WriteLine("MainPanel {0}, BannerPanel {1}", ads.MainPanel.sizeDelta, ads.BannerPanel.sizeDelta);

static Text Label(Transform parent, string name)
{
    var label = new GameObject(name).AddComponent<Text>();
    label.transform.SetParent(parent);
    return label;
}
