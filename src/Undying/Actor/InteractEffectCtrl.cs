/*
 * Plays particle and timeline effects for interaction events. PlayInteractEffect maps each
 * InteractEffectType to one ParticleSystem and PlayableDirector pair set in the inspector. Every
 * slot is optional and is skipped when unassigned, so an object can wire only the effects it uses.
 * Only the loop pair has a stop path; the single-shot and hit pairs are only ever started.
 */
using UnityEngine;

namespace Undying.Actor {
	public class InteractEffectCtrl : UnityEngine.MonoBehaviour {
		#region Loop

		[Header("Loop")]
		[SerializeField]
		ParticleSystem particle_loop;

		[SerializeField]
		UnityEngine.Playables.PlayableDirector director_loop;

		#endregion

		#region SingleType1

		[Header("SingleType1")]
		[SerializeField]
		ParticleSystem particle_type1;

		[SerializeField]
		UnityEngine.Playables.PlayableDirector director_type1;

		#endregion

		#region SingleType2

		[Header("SingleType2")]
		[SerializeField]
		ParticleSystem particle_type2;

		[SerializeField]
		UnityEngine.Playables.PlayableDirector director_type2;

		#endregion

		#region OnHit

		[Header("OnHit")]
		[SerializeField]
		ParticleSystem particle_hit;

		[SerializeField]
		UnityEngine.Playables.PlayableDirector director_hit;

		#endregion

		/// <summary>
		/// Any enum value without a case falls to default and plays nothing.
		/// </summary>
		public void PlayInteractEffect(Undying.InteractEffectType type) {
			switch (type) {

				#region Loop
				case InteractEffectType.Loop_Start:
					OnLoopStart();
					break;
				case InteractEffectType.Loop_End:
					OnLoopEnd();
					break;

				#endregion

				case InteractEffectType.SingleType1:
					OnPlayEffectType_1();
					break;

				case InteractEffectType.SingleType2:
					OnPlayEffectType_2();
					break;

				case InteractEffectType.OnHit:
					OnHit();
					break;

				default:
					break;
			}
		}

		#region Loop

		/// <summary>
		/// Each half is checked separately, so a loop made of only particles or only a timeline
		/// still works.
		/// </summary>
		private void OnLoopStart() {
			if (particle_loop != null) {
				particle_loop.Play();
			}

			if (director_loop) {
				director_loop.Play();
			}
		}

		/// <summary>
		/// Stop is sent to both halves independently, mirroring OnLoopStart, so an unassigned half
		/// is simply skipped.
		/// </summary>
		private void OnLoopEnd() {
			if (particle_loop != null) {
				particle_loop.Stop();
			}

			if (director_loop) {
				director_loop.Stop();
			}
		}

		#endregion

		#region SingleType1

		private void OnPlayEffectType_1() {
			if (particle_type1 != null) {
				particle_type1.Play();
			}

			if (director_type1) {
				director_type1.Play();
			}
		}

		#endregion

		#region SingleType2

		private void OnPlayEffectType_2() {
			if (particle_type2 != null) {
				particle_type2.Play();
			}

			if (director_type2) {
				director_type2.Play();
			}
		}

		#endregion

		#region OnHit

		private void OnHit() {
			if (particle_hit) {
				particle_hit.Play();
			}

			if (director_hit) {
				director_hit.Play();
			}
		}

		#endregion
	}
}
