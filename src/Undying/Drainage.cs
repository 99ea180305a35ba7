/*
 * Drainable pool whose interaction target stays available until first used. OnInteracted then
 * plays a sound, lowers the water over 7 seconds, and enables the doll's collider when the tween
 * finishes. The saved Drainage record carries no fields, so the drained state lives only on this
 * component.
 */
using System;
using DG.Tweening;
using Undying.Actor;
using Undying.Interaction;
using Undying.Sound;
using UnityAtoms.BaseAtoms;
using UnityEngine;
using UnityEngine.Events;

namespace Undying
{
    [Serializable]
    public class Drainage : GameActor
    {

    }
    
    public class DrainageBehaviour : MonoActorBehaviour<Drainage> ,IInteractTarget
    {
        private Drainage _drainage;
        private bool IsInteracted;
        [SerializeField] private Transform water;
        [SerializeField] private BoxCollider evilDoll;

        public override void Bind(Drainage actor)
        {
            _drainage = actor;
        }

        public override Drainage Get_NewActor()
        {
            return new Drainage()
            {
                SerializeIdBytes = GetSerializedId(),
                ActorIdHash = GetActorId()
            };
        }
        
        /// <summary>
        /// This flips to false on first interaction and nothing here sets it back.
        /// </summary>
        public bool Available => !IsInteracted;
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

        public void OnInteracted()
        {
            IsInteracted = true;
            // The sound plays at once, ahead of the 7-second water tween.
            SoundPlayer.PlayOneShot("event:/SFXV2/Environment/HauntedHouseTricks/Drainage", transform.position);
            // The water tweens to local Y -0.12 from wherever it currently sits, so a repeated
            // call heads to the same height.
            water.transform.DOLocalMoveY(-0.12f, 7f)
                .OnComplete(() => evilDoll.enabled = true);
        }
        
    }
}
