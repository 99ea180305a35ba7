/*
 * Saved door that opens and closes. OpenableDoor stores the opened flag. OpenableDoorBehaviour
 * binds one record, offers itself as an interaction target while closed, and fires inspector
 * events on bind, open and close. Opened, Open and Close all go through the bound record, so Bind
 * must have run first.
 */
using System;
using UnityEngine;
using Undying.Actor;
using Undying.Interaction;
using Undying.Sound;
using UnityAtoms.BaseAtoms;
using UnityEngine.Events;

namespace Undying.Actor
{
	/// <summary>
	/// 可开合的门
	/// </summary>
	[Serializable]
    public class OpenableDoor : GameActor
    {
        public bool opened;
    }
    public class OpenableDoorBehaviour : MonoActorBehaviour<OpenableDoor>, IInteractTarget
    {
        [SerializeField] private Transform anchor;
        [SerializeField] private UnityEvent onBind;
        [SerializeField] private UnityEvent onOpened;
        [SerializeField] private UnityEvent onClosed;

        private OpenableDoor _openableDoor;

        /// <summary>
        /// onBind carries no state, so listeners read Opened to match a loaded door.
        /// </summary>
        public override void Bind(OpenableDoor actor)
        {
            _openableDoor = actor;
            onBind?.Invoke();
        }

        /// <summary>
        /// A new record always starts closed.
        /// </summary>
        public override OpenableDoor Get_NewActor()
        {
            return new OpenableDoor()
            {
                SerializeIdBytes = GetSerializedId(),
                ActorIdHash = GetActorId(),
                opened = false
            };
        }


        #region INTERACT INTERFACE

        /// <summary>
        /// Once opened, the door stops offering interaction; Close makes it available again.
        /// </summary>
        public bool Available => !Opened;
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
        #endregion

        /// <summary>
        /// Falls back to the door's own transform when no anchor is assigned.
        /// </summary>
        public Transform Anchor => anchor ? anchor : transform;
        public bool Opened => _openableDoor.opened;

        /// <summary>
        /// There is no state check, so calling Open on an open door fires onOpened again.
        /// </summary>
        public void Open()
        {
            _openableDoor.opened = true;
            onOpened?.Invoke();
        }

        public void Close()
        {
            _openableDoor.opened = false;
            onClosed?.Invoke();
        }
    }
}
