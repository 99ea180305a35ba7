/*
 * Saved lab power switch: the record holds hasPower and the behaviour reports every change through
 * onRefresh.
 */
using System;
using UnityAtoms;
using UnityAtoms.BaseAtoms;
using UnityEngine;
using UnityEngine.Events;
using Undying.Actor;
using Undying.Interaction;

namespace Undying
{
    [Serializable]
    public class LabPower : GameActor
    {
        public bool hasPower;
    }

    public class LabPowerBehaviour : MonoActorBehaviour<LabPower>
    {
        [SerializeField] BoolUnityEvent onRefresh;

        LabPower _labPower;

        public override void Bind(LabPower actor)
        {
            _labPower = actor;
            // Pushes the loaded state out at once so listeners match a saved game.
            Refresh();
        }

        public override LabPower Get_NewActor()
        {
            return new LabPower
            {
                ActorIdHash = GetActorId(),
                SerializeIdBytes = GetSerializedId(),
                hasPower = false
            };
        }

        public bool HasPower => _labPower.hasPower;

        /// <summary>
        /// Flips the flag in the record and broadcasts the new value; for example, false becomes
        /// true and onRefresh receives true.
        /// </summary>
        public void SwitchPower()
        {
            _labPower.hasPower = !_labPower.hasPower;
            Refresh();
        }

        void Refresh()
        {
            onRefresh.Invoke(_labPower.hasPower);
        }
    }
}
