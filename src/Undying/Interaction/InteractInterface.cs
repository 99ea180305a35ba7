using UnityEngine;

namespace Undying.Interaction
{
    /// <summary>
    /// Something a player can interact with from within InteractDistance while Available.
    /// </summary>
    public interface IInteractTarget
    {
        bool Available { get; }
        float InteractDistance { get; }
        int Priority { get; }
        string GetDialogTitle();
        Vector3 GetOperationTipPosition();
        bool TryCast<T>( out T target ) where T : class;
    }

    /// <summary>
    /// The icon shown over an interact target.
    /// </summary>
    public interface IInteractTargetIcon
    {
        bool Enable { set; }
        void SetIcon( string iconName );
    }
}
