/*
 * Contract for objects that accept a gasoline item, gated by CanReceive.
 */
using Undying.Item;
using UnityEngine;

namespace Undying {
    public interface IGasolineReceiver {
        bool CanReceive { get; }
        void Receive( ItemInfo item );
        GameObject GameObject { get; }
    }
}
