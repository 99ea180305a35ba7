/*
 * Serializable per-stage entry holding a craft-time percentage, which defaults to 1.
 */
using System;

namespace Undying.Actor {
	[Serializable]
	public class CraftPlatformEfficiencyStage {
		public float craftTimePercent = 1;
	}
}
