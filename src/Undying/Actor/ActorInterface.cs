/*
 * Declares the kinds of fixable object and the contract for behaviours that create actors, bind to
 * them and serialize their IDs. A generic variant adds typed creation and binding.
 */
using UnityEngine;

namespace Undying.Actor
{
    public enum FixableObjectType {
        Door,
        Window,
        Other,
    }

    public interface IActorBehaviour
    {
        int GetActorId();
        IActor GetNewActor();
        bool TryBind( IActor actor );
        byte[] GetSerializedId();
        bool Bound { get; }
    }

    public interface IActorBehaviour<T> : IActorBehaviour where T : IActor
    {
        T Get_NewActor();
        void Bind( T actor );
    }
}
