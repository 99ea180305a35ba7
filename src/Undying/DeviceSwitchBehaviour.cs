/*
 * Interactive switch for a level power source: Toggle flips the source's IsOn and IsOn reads it
 * back, so the power source's record holds the only state. The switch always reports power and
 * that it can toggle, and its interact IDs name the turn-on and turn-off prompts.
 */
using UnityEngine;
using Undying.Actor;
using Undying.Interaction;
using UnityAtoms.BaseAtoms;

namespace Undying
{
    public class DeviceSwitchBehaviour : MonoBehaviour, IToggleDevice
    {

        [SerializeField] LevelPowerSourceBehaviour powerSource;
        
        /// <summary>
        /// This reads through to the power source's bound record, so that source must be bound
        /// first.
        /// </summary>
        public bool IsOn => powerSource.IsOn;
       
        public bool HasPower => true;
        public bool CanToggle => true;

        public void Toggle()
        {
            // This writes the record directly, and no event is raised here when the state changes.
            powerSource.IsOn = !powerSource.IsOn;
        }

        public string TurnOnInteractId => "InteractData_Common_TurnOn";
        public string TurnOffInteractId => "InteractData_Common_TurnOff";

        public void CostPower(float power)
        {
            
        }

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

        public void SetSwitchState(bool isOn)
        {
         
        }
    }
}
