/*
 * Serializable per-stage entry listing the materials used for downgrading that stage.
 */
using System;

namespace Undying {
	[Serializable]
	public class CraftPlatformUpgradableStage {
		public ItemMaterial[] downgradeMaterials;
	}
}
