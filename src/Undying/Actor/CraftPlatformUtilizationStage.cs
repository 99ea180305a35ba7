/*
 * Serializable per-stage entry holding a material-count percentage, which defaults to 1.
 */
using System;

namespace Undying.Actor {
	[Serializable]
	public class CraftPlatformUtilizationStage {
		public float materialCountPercent = 1;
	}
}
