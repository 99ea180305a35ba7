/*
 * Power source whose output follows the saved isOn flag and never drains. Bind forwards the loaded
 * state to the linked switch.
 */
using UnityEngine;
using Undying.Actor;
using UnityEngine.Events;

namespace Undying
{
    public class LevelPowerSourceBehaviour : MonoActorBehaviour<LevelPowerSource>, IPowerSource
    {
        [SerializeField] DeviceSwitchBehaviour toggle;

        LevelPowerSource _levelPowerSource;

        public override void Bind(LevelPowerSource actor)
        {
            _levelPowerSource = actor;

            toggle.SetSwitchState(_levelPowerSource.isOn);
        }

        public override LevelPowerSource Get_NewActor()
        {
            return new LevelPowerSource
            {
                SerializeIdBytes = GetSerializedId(),
                ActorIdHash = GetActorId()
            };
        }

        public bool CanProvidePower => _levelPowerSource.isOn;
        /// <summary>
        /// This is a constant, and CostPower leaves it unchanged, so supply depends only on isOn.
        /// </summary>
        public float RemainingPower => 999;

        public void CostPower(float value)
        {
        }

        /// <summary>
        /// Written by DeviceSwitchBehaviour.Toggle; the setter changes only the record and notifies
        /// nobody.
        /// </summary>
        public bool IsOn
        {
            get => _levelPowerSource.isOn;
            set => _levelPowerSource.isOn = value;
        }
    }
}
