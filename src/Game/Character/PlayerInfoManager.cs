namespace Game.Character
{
    /// <summary>
    /// The player's level and membership (VIP) tier, which the game sets.
    /// </summary>
    public static class PlayerInfoManager
    {
        public static int Level;
        public static int VipLevel;
    }
}
