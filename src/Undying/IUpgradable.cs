/*
 * Contract for objects with levels. Levels run up to GetMaxLevel, each upgrade or downgrade has
 * its own material list, and the UI text comes from term keys and interact IDs.
 */
using UnityEngine;

namespace Undying
{
    public interface IUpgradable
    {
        GameObject Entity { get; }

        Transform Anchor { get; }

        string UpgradeWindowTitleTerm { get; }
        string FixInteractId { get; }
        string UpgradeInteractId { get; }

        int GetCurrentLevel();
        int GetMaxLevel();
        void Upgrade();
        ItemMaterial[] GetUpgradeMaterials();
        (string title, string desc) GetUpgradeInfoText();
        /// <summary>
        /// Downgrading is gated by CanDowngrade, so an object can offer upgrades only.
        /// </summary>
        bool CanDowngrade { get; }
        void Downgrade();
        ItemMaterial[] GetDowngradeMaterials();
        string ActorName { get; }
        bool GetUpgradeInteractNameTermByInteractId { get; }
        string UpgradeInteractNameTerm { get;  }
        /// <summary>
        /// progress defaults to 0 when omitted.
        /// </summary>
        void PlayUpgradeSound( bool play, Vector3 pos , int progress = 0);
    }
}
