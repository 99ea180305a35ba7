namespace Undying.Inventory
{
    /// <summary>
    /// Items a craft or an upgrade consumes.
    /// </summary>
    public class ConsumeItemData
    {
    }

    /// <summary>
    /// Points at an item held in an inventory.
    /// </summary>
    public class ItemReference
    {
    }
}
