using System;

namespace Undying
{
    /// <summary>
    /// A player or helper that works on a target; workers are only compared.
    /// </summary>
    public interface IWorker
    {
    }

    /// <summary>
    /// A lock that can be opened directly.
    /// </summary>
    public interface ILock
    {
        bool IsTwoPersonLock { get; }
        void Unlock();
    }

    /// <summary>
    /// A target that workers unlock: StartUnlock begins the work and EndUnlock ends it.
    /// </summary>
    public interface IWorkTarget
    {
        bool Unlocked { get; }
        bool Unlocking { get; }
        void StartUnlock();
        void EndUnlock( bool success );
    }

    /// <summary>
    /// Work progress that a progress display reads.
    /// </summary>
    public interface IProgressReader
    {
        float _Progress { get; set; }
    }

    /// <summary>
    /// An actor shown on the minimap while its proxy is active.
    /// </summary>
    public interface IMinimapActor
    {
        bool MinimapProxyActive { get; }
    }

    /// <summary>
    /// The animation played while unlocking.
    /// </summary>
    public enum UnlockAnimationType
    {
    }

    /// <summary>
    /// Whether an item is needed by count or by endurance.
    /// </summary>
    public enum ItemNeedType
    {
        Count,
        Endurance,
    }

    /// <summary>
    /// An item, or a group of items, that an action needs, with the count or endurance it costs.
    /// </summary>
    [Serializable]
    public class ItemDescription
    {
        public string itemId;
        public int count;
        public float endurance;
        public bool isGroup;
        public string groupId;
        public ItemNeedType needType;

        public string ItemId => itemId;
        public int Count => count;
        public float Endurance => endurance;
    }
}
