/*
 * Serializable base record for saved actors: an ID hash, GUID bytes and a position, with the first
 * two exposed through IActor.
 */
using System;

namespace Undying.Actor {
	[Serializable]
	public abstract class GameActor : IActor {
		public int ActorIdHash;
		public byte[] SerializeIdBytes;
		public UnityEngine.Vector3 Position;

		#region IActor

		public int GetActorId() {
			return ActorIdHash;
		}

		public byte[] GetSerializedId() {
			return SerializeIdBytes;
		}

		#endregion
	}
}
