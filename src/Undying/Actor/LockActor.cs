/*
 * Saved lock record: the base actor ID and GUID bytes plus an unlocked flag.
 */
using System;

namespace Undying.Actor {
	[Serializable]
	public class LockActor : GameActor {
		public bool unlocked;
	}
}
