using System;
using Undying.Item;

namespace Undying
{
    /// <summary>
    /// Something that offers craft options.
    /// </summary>
    public interface ICraftInfoProvider
    {
    }

    /// <summary>
    /// One option a craft info provider offers.
    /// </summary>
    public interface ICraftOption
    {
    }

    /// <summary>
    /// A plant: how long it grows and what one seed yields.
    /// </summary>
    [Serializable]
    public class PlantData : ICraftOption
    {
        public string plantId;
        public float growSeconds;
        public ItemInfo crop;
        public ItemInfo codyAdditionalCrop;
    }
}
