/*
 * Coffin that opens when a collider tagged "player" enters its trigger and closes itself 15
 * seconds later, after which it can open again.
 */
using System.Threading.Tasks;
using Undying.Actor;
using Undying.Interaction;
using Undying.Sound;
using UnityAtoms.BaseAtoms;
using UnityEngine;
using UnityEngine.Events;

namespace Undying
{
    public class CoffinBehaviour : MonoBehaviour
    {
        [SerializeField] private Animator animator;
        [SerializeField] private ParticleSystem bat;
        /// <summary>
        /// True from opening until the delayed close, which blocks trigger re-entry in the
        /// meantime.
        /// </summary>
        private bool IsInteracted;
        
        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "player")
            {
                if (!IsInteracted)
                {
                    OpenCoffin();
                }
            }
        }

        /// <summary>
        /// Only the trigger path is guarded. Each direct call starts its own 15000 ms wait, so two
        /// calls produce two closes, and the wait counts real time rather than scaled game time.
        /// </summary>
        public async void OpenCoffin()
        {
            animator.Play("CoffinOpen", 0, 0f);
            SoundPlayer.PlayOneShot("event:/SFXV2/Environment/HauntedHouseTricks/VampireCoffin", transform.position);
            IsInteracted = true;
            // The delay keeps running after the object is destroyed, so the close is skipped then.
            await Task.Delay(15000);
            if (!this)
            {
                return;
            }
            animator.Play("CoffinClose", 0, 0f);
            IsInteracted = false;
        }

        /// <summary>
        /// Plays the bat particles and a wing-flap sound at the coffin's position.
        /// </summary>
        public void ShowBatVFX()
        { 
            bat.Play();
            SoundPlayer.PlayOneShot("event:/SFXV2/Environment/Birds/WingsFlapping",transform.position);
        }
    }
}
