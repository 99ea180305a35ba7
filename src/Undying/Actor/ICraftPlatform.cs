/*
 * Contract for a crafting station worked by one main worker and an optional partner. It reports
 * the recipe being crafted, its count and its start time. For a given recipe and count, it prices
 * the job in materials, duration and power. It takes materials from the worker, hands out outputs,
 * and adds main and sub upgrades on top of IUpgradable.
 */
using System.IO.Compression;
using Undying.Actor;
using Undying.Inventory;
using Undying.Item;
using UnityEngine;

namespace Undying.Actor
{
    public interface ICraftPlatform : IUpgradable
    {
        string CraftPlatformId { get; }

        CraftPlatformType PlatformType { get; }

        string InteractId { get; }

        bool CraftStarted { get; }
        uint CraftStartTime { get; }

        string CraftingRecipeId { get; set; }
        int CraftingCount { get; set; }

        bool NeedHelp { get; }

        GameObject GameObject { get; }

        bool IsMaxLevel { get; }
        Transform AnlingAnchor { get; }
        Transform CodyAnchor { get; }
        int Level { get; }

        CraftAnimationType CraftAnimationType { get; }

        ConsumeItemData[] GetUpgradeConsumeMats();
        ConsumeItemData[] GetSubUpgradeConsumeMats();
        (string title, string desc) GetSubUpgradeInfoText();

        /// <summary>
        /// Both optional flags default to false, so a call with only the worker and count starts a
        /// normal craft.
        /// </summary>
        void MainWorkerJoin( IWorker player, int craftCount , bool isUpgrade = false, bool isClearnWater = false );
        void MainWorkerExit();

        void PartnerWorkerJoin( IWorker player );
        bool SubUpgrade();

        ItemInfo[] GetMaterials( string recipeId, int craftCount );
        /// <summary>
        /// The duration takes costPower into account, so the same recipe and count can report two
        /// different times.
        /// </summary>
        float GetCraftDuration( string recipeId, int craftCount, bool costPower );

        ItemInfo[] GetGivePlayerNormalItem( string craftId, int craftCount );


        ItemInfo[] GetOutput( string craftId, int craftCount );


        void CostPower( float value );

        void CraftSuccess();
        float GetCraftPowerCost( string recipeId, int craftCount );

        bool ProvideMaterials( string recipeId, int craftCount , out ItemInfo[] providedItems );
        int GetHaveMaterialCount( string itemId );
        bool CanCostPower { get; }
    }
}
