/*
 * Saved arcade record with no fields beyond the base identity. Its behaviour binds the record and
 * is always an available interaction target at distance 10 with priority 0.
 */
using System;
using UnityEngine;
using Undying.Actor;
using Undying.Interaction;

namespace Undying
{
    [Serializable]
    public class Arcade : GameActor
    {
      
    }
    
    
    public class ArcadeBehaviour : MonoActorBehaviour<Arcade>, IInteractTarget
    {
        Arcade _arcade;

        public override void Bind(Arcade actor)
        {
            _arcade = actor;
        }

        /// <summary>
        /// The new record holds only the GUID bytes and the name-based ID hash.
        /// </summary>
        public override Arcade Get_NewActor()
        {
            return new Arcade()
            {
                SerializeIdBytes = GetSerializedId(),
                ActorIdHash = GetActorId()
            };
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

        /// <summary>
        /// Never casts to anything: for every T, target is null and the result is false.
        /// </summary>
        public bool TryCast<T>(out T target) where T : class
        {
            target = null;
            return false;
        }
    }
}
