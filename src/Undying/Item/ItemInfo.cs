using System;

namespace Undying.Item
{
    /// <summary>
    /// An item id and a count; a struct, so a copy changes apart from the original.
    /// </summary>
    [Serializable]
    public struct ItemInfo
    {
        public string itemId;
        public int count;
    }

    /// <summary>
    /// What an item is taken apart into.
    /// </summary>
    public interface IDisassembleData
    {
    }
}
