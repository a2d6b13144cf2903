/*
 * Fills a shop item's info panel from the item's shop data and then overwrites its English labels
 * with replacement text. ShowInfo copies the name, description and the level and VIP requirements
 * into UI Text fields, colours each requirement by whether the player meets it, and then calls
 * changeText on the panel's own transform. changeText passes a fixed, ordered list of key and
 * replacement pairs to DeepFindChild, which walks every descendant Text and overwrites any label
 * whose text contains the key, ignoring case. Because a match replaces the whole label, each later
 * key sees labels that earlier pairs have already rewritten. getCnString is a separate lookup from
 * an ammo type to a display string.
 */
using Game.Character;
using Game.Items;
using Game.Weapons;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Shop
{
    /// <summary>
    /// ShowInfo needs ItemName, LvlRequirement, VipRequirement and Description assigned in the
    /// Inspector and ShopInfoPanelManager.Instance to exist, or it fails on the first missing
    /// reference.
    /// </summary>
    public class ShopInfoPanel : MonoBehaviour
    {
        public Text ItemName;

        [Space(5)]
        public Text LvlRequirement;
        public Text VipRequirement;

        [Space(5)]
        public Text Description;

        public ItemsTypes Type = ItemsTypes.None;

        /// <summary>
        /// Declared virtual, so a derived panel can override it; incItem and its ShopVariables must
        /// be non-null.
        /// </summary>
        public virtual void ShowInfo(GameItem incItem)
        {
            ItemName.text          = incItem.ShopVariables.Name;
            Description.text       = incItem.ShopVariables.Description;
            LvlRequirement.text    = incItem.ShopVariables.playerLvl.ToString();
            // A requirement is unmet only when it is strictly higher: with playerLvl 5 and
            // PlayerInfoManager.Level 5 the label gets ReqSatisfiedColor, and with playerLvl 6 it
            // gets ReqNotSatisfiedColor.
            if (incItem.ShopVariables.playerLvl > PlayerInfoManager.Level)
                LvlRequirement.color = ShopInfoPanelManager.Instance.ReqNotSatisfiedColor;
            else
            {
                LvlRequirement.color = ShopInfoPanelManager.Instance.ReqSatisfiedColor;
            }
            VipRequirement.text    = incItem.ShopVariables.VipLvl.ToString();
            // The VIP check uses the same rule, so a required VipLvl equal to the player's
            // VipLevel counts as met.
            if (incItem.ShopVariables.VipLvl > PlayerInfoManager.VipLevel)
                VipRequirement.color = ShopInfoPanelManager.Instance.ReqNotSatisfiedColor;
            else
            {
                VipRequirement.color = ShopInfoPanelManager.Instance.ReqSatisfiedColor;
            }
            // Runs after the fields are filled, so the name and description just written can be
            // matched and replaced; the whole subtree under this panel is rescanned on every call.
            changeText(transform);

        }
        /// <summary>
        /// Each call below walks the full hierarchy under root, so the cost grows with the number
        /// of pairs times the number of descendants. A key matches as a substring and the whole
        /// label is replaced, so a longer key must run before any shorter key it contains. For
        /// example, Baton runs before Bat because "baton" contains "bat"; if Bat ran first, a Baton
        /// label would get Bat's replacement.
        /// </summary>
        public static void changeText(Transform root){
			DeepFindChild(root,"Level:","等级:");
			// Runs before Health because "car health" contains "health".
			DeepFindChild(root,"CAR HEALTH","汽车健康");
			DeepFindChild(root,"Health","生命值");

			//各种武器
			DeepFindChild(root,"MeleeHit","近战打击");
			DeepFindChild(root,"Baton","警棍");
			DeepFindChild(root,"Bat","棒球棍");
			DeepFindChild(root,"Golfclub","高尔夫球杆");

			DeepFindChild(root,"Glock","格洛克");
			DeepFindChild(root,"Bullet","子弹");

			DeepFindChild(root,"Magnum","玛格南");

			DeepFindChild(root,"Blaster","声速爆破枪");
			DeepFindChild(root,"Energy","能源");

			DeepFindChild(root,"UZI","uzi冲锋枪");

			DeepFindChild(root,"AK-74","ak 47");

			DeepFindChild(root,"M4A1","卡宾枪");

			DeepFindChild(root,"PKM","通用机枪");

			// The full phrase comes first; if baby ran first it would rewrite the label and this
			// key would no longer match.
			DeepFindChild(root,"It's chopper baby","是直升机的宝宝");
			DeepFindChild(root,"baby","宝贝");

			DeepFindChild(root,"SPAS","弗兰基SPAS-12");

			DeepFindChild(root,"Launcher","发射器");

			DeepFindChild(root,"RPG","火箭筒");

			DeepFindChild(root,"Flash Wings Hat","闪光的翅膀的帽子");
			// Ignoring case, FLASH also matches "Flash Wings Hat", so the hat pair has to run
			// first.
			DeepFindChild(root,"FLASH","多轨道火箭筒");



			DeepFindChild(root,"Normal Eyes","正常的眼睛");
			DeepFindChild(root,"These eyes","囧囧有神的眼睛");

			DeepFindChild(root,"Shocked Eyes","震惊的眼睛");
			DeepFindChild(root,"Have you seen that?!","你看到了吗?");

			DeepFindChild(root,"Cartoon Eyes","卡通眼睛");
			DeepFindChild(root,"We draw it","你看多可爱呀");

			DeepFindChild(root,"Angry Eyes","愤怒的眼睛");
			DeepFindChild(root,"Don't mess with me","别惹我");

			DeepFindChild(root,"Boobs Eyes","突出的眼睛");
			DeepFindChild(root,"Well, kind of...","好吧，这有点...");

			DeepFindChild(root,"Ninja Beard","忍者的胡子");
			DeepFindChild(root,"My kung fu is stronger","我的功夫最强！");

			DeepFindChild(root,"Cyclop Glasses","独眼侠的眼镜");
			DeepFindChild(root,"Just like in that movie","就像在那部电影里一样");

			DeepFindChild(root,"Bunny Heirs","来着兔星的继承人");
			DeepFindChild(root,"Your bunny wrote...","你的兔子来了");
			//头部
			DeepFindChild(root,"Construction Helmet","建筑头盔");
			DeepFindChild(root,"Trust me, I am engineer!","请相信我，我是工程师");

			DeepFindChild(root,"Cowboy Hat","牛仔帽");
			DeepFindChild(root,"Yeehaa!","嘻哈!");

			DeepFindChild(root,"Need for speed, but no speed","需要速度，但没有速度");

			DeepFindChild(root,"Football Helmet","橄榄球头盔");
			DeepFindChild(root,"That's for protection","这是为了保护你的头~");

			DeepFindChild(root,"Gas Mask","防毒面具");
			DeepFindChild(root,"Do you smell gas? I gues not","你闻到煤气味儿吗?我猜没有!");
			DeepFindChild(root,"I gues not！","我猜没有~");

			DeepFindChild(root,"Worker Cap","工帽");
			DeepFindChild(root,"Time to work","现在是工作时间");

			DeepFindChild(root,"Fireman Helmet","消防员头盔");
			DeepFindChild(root,"This is a true hero mask!","这是一个真正的英雄面具");

			DeepFindChild(root,"Horns","恶魔的角");
			DeepFindChild(root,"Wanna buy a soul?","我们去收买灵魂吧");

			DeepFindChild(root,"X Cap","x帽");
			DeepFindChild(root,"It's me, X！","我就是X!");

			DeepFindChild(root,"Moto Helmet","摩托头盔");
			DeepFindChild(root,"Use it while driving","请在开车时使用");

			DeepFindChild(root,"Queen Hat","女王的帽子");
			DeepFindChild(root,"Would you like a cup of tea or some arak","你想喝杯茶还是喝点阿拉克茶");

			DeepFindChild(root,"Soviet Hat","帽子");
			DeepFindChild(root,"Communism will win, Tovarisch!","为了爱与和平");

			DeepFindChild(root,"Sparta Helmet","斯巴达的头盔");
			DeepFindChild(root,"THIS! IS! SPARTA!","这是斯巴达！！！！！！");

			DeepFindChild(root,"Torr Wings","托尔的帽子");
			DeepFindChild(root,"God helm","本应该由上帝掌管的");

			DeepFindChild(root,"Viking Hat","海盗帽子");
			DeepFindChild(root,"Have you ever seen a real vikings helm?","你见过真正的维京人头盔吗");

			DeepFindChild(root,"Yellow Iroquois","黄色的莫西干头");
			DeepFindChild(root,"Punk's Not Dead","朋克永生！");

			DeepFindChild(root,"White Iroquois","白色的莫西干头");
			DeepFindChild(root,"Punk's Still Not Dead","朋克永生！");
			//服装类的
			DeepFindChild(root,"Tie","领带");

			DeepFindChild(root,"Wings","翅膀");

			DeepFindChild(root,"Corset","盔甲");

			//VIP对话
			DeepFindChild(root,"1LevelVIP","一级会员");
			// An empty replacement leaves any label containing this key with no text at all.
			DeepFindChild(root,"Be a WIP","");

			DeepFindChild(root,"2LevelVIP","二级会员");
			DeepFindChild(root,"Twice better WI","");

			DeepFindChild(root,"3LevelVIP","三级会员");
			DeepFindChild(root,"3rd level WIP","");

			DeepFindChild(root,"4LevelVIP","四级会员");
			DeepFindChild(root,"Better then ever","");

			DeepFindChild(root,"5LevelVIP","五级会员");
			DeepFindChild(root,"The main WIP you can afford  anthing","");
			//子弹类的
			DeepFindChild(root,"9 mm","9厘米子弹");

			DeepFindChild(root,"Megnum 357","357制式子弹");

			DeepFindChild(root,"NATO 556 mm","标准子弹");

			DeepFindChild(root,"762 mm","762制式子弹");

			DeepFindChild(root,"12 cal","12卡子弹");

			DeepFindChild(root,"Rockets","火箭");

			DeepFindChild(root,"Grenade","手榴弹");

			DeepFindChild(root,"Nigh Voltage Bettery","电池电压");
			// Follows the longer battery key, so a label holding that key gets its own replacement
			// first.
			DeepFindChild(root,"Bettery","电池");




			//角色技能类
			DeepFindChild(root,"Invulnerable to an explosion","无视坠落");
			DeepFindChild(root,"Don't be afraid to fall down from explosin while in flight","无视在飞行中从高处坠落");

			DeepFindChild(root,"Invulnerable to a collision","无视碰撞");
			DeepFindChild(root,"Don't be afraid to fall down from collision while in flight","无视在飞行中因碰撞而跌倒");

			DeepFindChild(root,"Super kick","超级飞踢");
			DeepFindChild(root,"Kick cars,Kick enemies Kick everything","踢汽车，踢敌人，踢一切");

			DeepFindChild(root,"Climb walls","极速攀爬");
			DeepFindChild(root,"Climb the walls like a superhero","像超级英雄一样爬墙");

			DeepFindChild(root,"Explosion on super landing","超级着陆爆炸");
			DeepFindChild(root,"Super landing","超级着陆");
			DeepFindChild(root,"Superhero landing mode!","超级英雄着陆模式!");

			DeepFindChild(root,"Explosion wave on landing.","着落时伴随爆炸，效果拔群");
			// Explosion comes last in this group because its key appears inside the earlier skill
			// keys, such as the super-landing explosion.
			DeepFindChild(root,"Explosion","爆炸");

			//车型类
			DeepFindChild(root,"DRIVING MAX SPEED","最高开车速度");
			DeepFindChild(root,"CAR ACCELERATIONG","汽车加速");

			DeepFindChild(root,"Ambulance","救护车");
			DeepFindChild(root,"You've got to be on time","你必须准时");

			DeepFindChild(root,"Cervo","紫色跑车");
			DeepFindChild(root,"Just too fast","没其他问题，车子只是太快了");

			DeepFindChild(root,"Hummer","悍马");
			DeepFindChild(root,"King of roads","在路上你就是王");

			DeepFindChild(root,"Police jeep","警方吉普车");
			// Jeep follows Police jeep for the same containment reason.
			DeepFindChild(root,"Jeep","吉普车");
			DeepFindChild(root,"Super offroader","超级的越野车");

			DeepFindChild(root,"Limusine","豪华加长轿车");
			DeepFindChild(root,"Luxury car","豪华车大减价 ");

			DeepFindChild(root,"Police car","警车");
			DeepFindChild(root,"Chasing","和坏人展开追逐吧");

			DeepFindChild(root,"Hot pusuit","加强警车");

			DeepFindChild(root,"Pregunta","兰博基尼");

			DeepFindChild(root,"Sky Ray","天光飞车");

			DeepFindChild(root,"Steel Snake","铁蛇");

			DeepFindChild(root,"Taxi","的士");

			DeepFindChild(root,"Universal","普通汽车");

			DeepFindChild(root,"ZBird","回到过去定制版");

			DeepFindChild(root,"Simplecar","面包车");
			DeepFindChild(root,"Your furst car","你下班的车");

			DeepFindChild(root,"Ferrari","法拉利");
			DeepFindChild(root,"Fast and furious","速度与激情");

			DeepFindChild(root,"Skull","假面骑士摩托车");

			DeepFindChild(root,"Steampunk bike","蒸汽朋克自行车");
			DeepFindChild(root,"Steam","蒸汽摩托车");

			DeepFindChild(root,"RateSpace","极速摩托");

			DeepFindChild(root,"ShadowFighter","阴影战斗机");

			DeepFindChild(root,"Monster truck!You konw what it can","怪物卡车，你知道它能做什么");
			// Monster runs after the full monster-truck sentence, which contains it.
			DeepFindChild(root,"Monster","怪物");

			DeepFindChild(root,"Mister Small","怪物卡车缩小版");

			DeepFindChild(root,"Tesla","特斯拉");

			DeepFindChild(root,"NimbusOver9K","狂野兰博基尼");
			DeepFindChild(root,"the fastest car in the game","本游戏最快的车 没有之一");

			DeepFindChild(root,"Tank","坦克");

			DeepFindChild(root,"Helicopter","直升机");

		}
		/// <summary>
		/// Searches recursively, depth-first, through every descendant of root. Root's own Text is
		/// never checked, because the loop starts at its children.
		/// </summary>
		public static void DeepFindChild(Transform root,string curText,string newText)
		{
					

			foreach (Transform child in root)

			{

				// When a child has no Text component, it is skipped for matching, but the
				// recursive call below still searches its children.
				Text result = child.GetComponent<Text>();

				// Both sides are lowercased, so the key "bat" matches a label reading "BAT" or
				// "Bat".
				if (result != null && result.text.ToLower().Contains(curText.ToLower()))
				{
					// Replaces the entire text, not only the matched part: a label "Glock 17"
					// matched by the key Glock becomes just the replacement.
					result.text = newText;
				}

				// The search still descends into a child that was just rewritten, so Text
				// components nested under it are checked as well.
				DeepFindChild(child,curText,newText);

			}

		}
		public static string getCnString(AmmoTypes text){
			if ("9 mm".Equals(text)) {
				return "9厘米子弹";
			} else if ("Megnum 357".Equals(text)) {
				return "357制式子弹";
			} else if ("NATO 556 mm".Equals(text)) {
				return "标准子弹";
			} else if ("762 mm".Equals(text)) {
				return "762制式子弹";
			} else if ("12 cal".Equals(text)) {
				return "12卡子弹";
			} else if ("Rockets".Equals(text)) {
				return "火箭";
			} else if ("Battery".Equals(text)) {
				return "电池";
			}else if ("Grenade".Equals(text)) {
				return "手榴弹";
			}
			// Reached when none of the comparisons above succeed, and the caller then gets an
			// empty string.
			return "";
		}
    }
}
