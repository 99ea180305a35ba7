/*
 * Contract for a workbench that disassembles, mends and enhances items, worked by a main worker
 * and a help worker. It looks up a disassembly recipe by item ID, prices each job in power and
 * materials, and tracks the current item and its progress. Mend and enhance take the item by ref,
 * so an implementation can replace the caller's ItemInfo variable.
 */
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using Undying.Actor;
using Undying.Inventory;
using Undying.Item;
using UnityEngine;

namespace Undying.Actor
{
    public interface IDisassemblePlatform {

        string DisassemblePlatformId {
            get;
        }

        int GetCurrentLevel();

        void HelpWorkerJoin( GameObject playerGo );

        void MainWorkerJoin( GameObject playerGo );

        void PlayUpgradeSound( bool play, Vector3 pos , int progress = 0);

        GameObject Entity {
            get;
        }

        List<ItemInfo> CostMaterial( ItemInfo item, string optionKey );

        IDisassembleData GetRecipe( string itemId );

        void MainWorkerExit();

        void WorkSuccess();

        void HelpWorkerExit();

        float DisassembleProgress {
            get;
        }

        bool Disassembling {
            get;
        }

        void GivePlayerItem( ItemInfo disassemblingItem );
        ItemInfo[] GetBonusItem( ItemInfo disassemblingItem );

        float GetDisassemblePowerCost( string itemId );

        ItemInfo DisassemblingItem { get; set; }

        int DisassembleItemCount { get; }

        #region BodgingItem
        /// <summary>
        /// Mending is priced from the item's current and maximum endurance as well as its ID, so
        /// the cost can vary for the same item.
        /// </summary>
        float GetMendPowerCost( string itemId, float itemEndurance, float maxEndurance );

        ItemInfo MendingItem { get; }

        ItemMaterial[] GetMendItemMaterialCost( string itemId, float itemEndurance, float maxEndurance );

        void DoMend( ref ItemInfo item );
        #endregion

        ItemReference EnhancingItem { get; set; }

        bool IsMendingItem { get; }

        float GetEnhanceItemPowerCost( string itemId );

        void DoEnhance( ref ItemInfo item, string optionKey );
    }
}
