/*
 * Item kinds; None, value 0, is the only one declared.
 */
namespace Game.Items
{
    public enum ItemsTypes
    {
        None
    }
}
