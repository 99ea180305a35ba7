namespace Undying.Actor {
    /// <summary>
    /// IDeviceActor 用于生物类消耗电量逻辑的继承处理
    /// </summary>
    public interface IDeviceActor {
        /// <summary>
        /// The amount of power drawn on each tick.
        /// </summary>
        float PowerCostPerTick { get; }
    }
}
