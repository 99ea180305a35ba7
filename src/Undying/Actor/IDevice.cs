using Undying.Inventory;
using Undying.Item;
using UnityEngine;

namespace Undying.Actor
{
    /// <summary>
    /// Anything that uses up power in an amount chosen by the caller.
    /// </summary>
    public interface IDevice
    {
        void CostPower( float power );
    }
}
