/*
 * One-shot blocked door: the first trigger entry by a collider tagged "player" plays the opening
 * animation and a stone-friction sound.
 */
using Undying.Actor;
using Undying.Interaction;
using Undying.Sound;
using UnityAtoms.BaseAtoms;
using UnityEngine;
using UnityEngine.Events;

namespace Undying
{
    public class BlockedDoorBehaviour : MonoBehaviour
    {
        [SerializeField] private Animator animator;
        /// <summary>
        /// Nothing here resets this, so every trigger entry after the first opening is ignored.
        /// </summary>
        private bool IsInteracted;
        
        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "player")
            {
                if (!IsInteracted)
                {
                    OpenBlockedDoor();
                }
            }
        }

        /// <summary>
        /// This is public and unguarded, so calling it directly replays the animation from its
        /// start even if the door is already open.
        /// </summary>
        public void OpenBlockedDoor()
        {
            animator.Play("BlockedDoorOpen", 0, 0f);
            SoundPlayer.PlayOneShot("event:/SFXV2/Environment/HauntedHouseTricks/StoneFriction", transform.position);
            IsInteracted = true;

        }
    }
}
