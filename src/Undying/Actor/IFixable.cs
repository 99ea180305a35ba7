/*
 * Contracts for objects that can be fixed in place. The actor side gives the object's kind and
 * weight. The behaviour side gives the anchor, the materials to fix and the materials returned on
 * removal, the fix and remove interact IDs, and callbacks for each.
 */
using UnityEngine;

namespace Undying.Actor
{
    public interface IFixableActor
    {
        FixableObjectType FixableObjectType { get; }
        float Weight { get; }
    }

    public interface IFixableObjectBehaviour
    {
        bool HasFixed { get; }

        Transform Anchor { get; }

        ItemMaterial[] ItemRequirement { get; }

        GameObject GameObject { get; }

        bool CanRemoveFix { get; }

        ItemMaterial[] RemoveFixOutput { get; }

        string FixInteractId { get; }
        string RemoveFixInteractId { get; }

        void OnFixed();
        void OnRemoveFix();
        bool GetFixInteractNameTermByInteractId { get; }
        string FixInteractNameTerm { get; }
        bool PopupWindow { get; }
    }

}
