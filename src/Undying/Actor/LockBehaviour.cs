using System.Threading.Tasks;

namespace Undying.Actor {
	/// <summary>
	/// Lock base; subclasses react in OnBind after a one-second delay.
	/// </summary>
	public abstract class LockBehaviour : MonoActorBehaviour<LockActor> {
		[UnityEngine.SerializeField]
		protected LockActor lockActor;

		/// <summary>
		/// async void delay: OnBind runs 1 second later, unless the object has since been
		/// destroyed.
		/// </summary>
		public override async void Bind(LockActor actor) {
			lockActor = actor;
			await Task.Delay(1000);
			if (!this) {
				return;
			}
			OnBind();
		}

		public override LockActor Get_NewActor() {
			return new LockActor {
				ActorIdHash = GetActorId(),
				SerializeIdBytes = GetSerializedId()
			};
		}

		protected virtual void OnBind() { }
	}
}
