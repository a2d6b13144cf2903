namespace Game.Weapons
{
    /// <summary>
    /// An ammo type, held as the name the shop shows for it ("9 mm", "Rockets", ...). It converts
    /// to that name, so "9 mm".Equals(ammo) compares the names.
    /// </summary>
    public struct AmmoTypes
    {
        public readonly string Name;

        public AmmoTypes(string name)
        {
            Name = name;
        }

        public static implicit operator string(AmmoTypes ammo)
        {
            return ammo.Name;
        }
    }
}
