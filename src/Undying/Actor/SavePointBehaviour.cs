/*
 * Interaction target for a save point that is always available within distance 10; TryCast never
 * yields a target.
 */
using UnityEngine;
using Undying.Interaction;
using Undying.Sound;
using UnityAtoms.BaseAtoms;
using UnityEngine.Events;

namespace Undying.Actor
{
    public class SavePointBehaviour : MonoBehaviour, IInteractTarget
    {

        [SerializeField] Transform anchor;
        public bool Available => true;
        public float InteractDistance => 10;
        public int Priority => 0;
        public string GetDialogTitle()
        {
            return string.Empty;
        }

        public Vector3 GetOperationTipPosition()
        {
            return transform.position;
        }

        public bool TryCast<T>(out T target) where T : class
        {
            target = null;
            return false;
        }

        /// <summary>
        /// There is no fallback here, so this returns null when the anchor field is unassigned.
        /// </summary>
        public Transform Anchor => anchor;
    }
}
