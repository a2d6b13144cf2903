namespace Game.Items
{
    /// <summary>
    /// An item the shop sells.
    /// </summary>
    public class GameItem
    {
        public ShopVariables ShopVariables = new ShopVariables();
    }

    /// <summary>
    /// An item's shop data: what the shop shows and the level and VIP tier it requires.
    /// </summary>
    public class ShopVariables
    {
        public string Name;
        public string Description;
        public int playerLvl;
        public int VipLvl;
    }
}
