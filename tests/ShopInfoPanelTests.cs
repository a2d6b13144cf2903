/*
 * Checks ShopInfoPanel: ShowInfo filling its four labels with Chinese text and requirement
 * colours, DeepFindChild and changeText replacing label text under a transform, and getCnString
 * naming ammo types.
 */
using Game.Character;
using Game.Items;
using Game.Shop;
using Game.Weapons;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Tests share static state (Screen, singletons, the console).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class ShopInfoPanelTests
    {
        [Fact]
        public void ShowInfoFillsColoursAndTranslatesTheLabels()
        {
            // Created first so its Awake has set Instance, whose colours the assertions compare
            // against.
            var manager = new GameObject("ShopInfoPanelManager").AddComponent<ShopInfoPanelManager>();
            var panel = new GameObject("ShopInfoPanel").AddComponent<ShopInfoPanel>();
            panel.ItemName = Label(panel.transform, "");
            panel.LvlRequirement = Label(panel.transform, "");
            panel.VipRequirement = Label(panel.transform, "");
            panel.Description = Label(panel.transform, "");
            // Level 5 against a required 5 must count as met; VIP 1 against a required 2 as unmet.
            PlayerInfoManager.Level = 5;
            PlayerInfoManager.VipLevel = 1;
            var item = new GameItem();
            item.ShopVariables.Name = "Cowboy Hat";
            item.ShopVariables.Description = "Yeehaa!";
            item.ShopVariables.playerLvl = 5;
            item.ShopVariables.VipLvl = 2;

            panel.ShowInfo(item);

            Assert.Equal("牛仔帽", panel.ItemName.text);
            Assert.Equal("嘻哈!", panel.Description.text);
            Assert.Equal("5", panel.LvlRequirement.text);
            Assert.Equal(manager.ReqSatisfiedColor, panel.LvlRequirement.color);
            Assert.Equal("2", panel.VipRequirement.text);
            Assert.Equal(manager.ReqNotSatisfiedColor, panel.VipRequirement.color);
        }

        [Fact]
        public void DeepFindChildReplacesMatchingLabelsBelowTheRootAtAnyDepth()
        {
            var root = new GameObject("Root").AddComponent<Text>();
            root.text = "Bat";
            var child = Label(root.transform, "Nothing here");
            var grandchild = Label(child.transform, "the BAT cave");

            // Matching ignores case and swaps the whole label text, yet the root's own label is
            // left alone.
            ShopInfoPanel.DeepFindChild(root.transform, "bat", "棒球棍");

            Assert.Equal("Bat", root.text);
            Assert.Equal("Nothing here", child.text);
            Assert.Equal("棒球棍", grandchild.text);
        }

        [Fact]
        public void ChangeTextBlanksAVipBlurbAndMatchesLongerKeysFirst()
        {
            var root = new GameObject("Root").transform;
            var blurb = Label(root, "Be a WIP and get more");
            var baton = Label(root, "Baton");
            var carHealth = Label(root, "CAR HEALTH");

            ShopInfoPanel.changeText(root);

            Assert.Equal("", blurb.text);
            // Baton becomes 警棍 rather than starting with Bat's 棒球棍, so the longer key has to be
            // tried before bat.
            Assert.Equal("警棍", baton.text);
            Assert.Equal("汽车健康", carHealth.text);
        }

        [Fact]
        public void GetCnStringMatchesAmmoNames()
        {
            Assert.Equal("9厘米子弹", ShopInfoPanel.getCnString(new AmmoTypes("9 mm")));
            Assert.Equal("电池", ShopInfoPanel.getCnString(new AmmoTypes("Battery")));
            // An ammo name with no translation gives an empty string, not null.
            Assert.Equal("", ShopInfoPanel.getCnString(new AmmoTypes("Arrows")));
        }

        /// <summary>
        /// The given text serves as both the object's name and the label's text.
        /// </summary>
        private static Text Label(Transform parent, string text)
        {
            var label = new GameObject(text).AddComponent<Text>();
            label.text = text;
            label.transform.SetParent(parent);
            return label;
        }
    }
}
