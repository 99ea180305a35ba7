/*
 * Contract for a plot worked in three worker-driven phases: reclaim, plant and harvest. Each phase
 * is started with a worker and ended by a finish call, and reclaim and plant also have a fail
 * call. Between phases the plot tracks water, growth, crop items and an extra item through
 * CodyAdditionalCropItem. The same contract covers the plant, grind, dispensary and fishing cage
 * kinds listed below.
 */
using System.Collections.Generic;
using Undying.Item;
using UnityEngine;

namespace Undying
{
    public interface IPlantPlatformBehaviour: ICraftInfoProvider
    {
        bool NeedReclaim { get; }
        bool HasReclaim { get; }
        PlantPlatformType PlatformType { get; }

        bool Plantable { get; }
        bool Planted { get; }
        bool HasCrop { get; }
        bool LackWater { get; }
        bool NeedWater { get; }
        List<PlantData> PlantDatas { get; }
        string NoSeedTerm { get; }

        float GrowProgress { get; }
        /// <summary>
        /// This is the only settable progress, so planting progress is written from outside while
        /// growth is only read.
        /// </summary>
        float PlantProgress { get; set; }
        bool Harvestable { get; }

        ItemInfo[] CropItems { get; }
        ItemInfo CodyAdditionalCropItem { get; }

        float WateringValue { get; }

        GameObject Entity { get; }

        bool CanReclaim { get; }
        string ToolItemId { get; }
        float ToolEnduranceCost { get; }
        
        Transform Anchor { get; }
        
        string ReclaimInteractId { get; }
        string PlantInteractId { get; }
        string WateringInteractId { get; }
        string HarvestInteractId { get; }
        string WaterItemId { get; }

        void PlayerStartPlant( IWorker player );
        /// <summary>
        /// Receives the chosen plant ID and the number of seeds used.
        /// </summary>
        void PlayerPlantFinish( string plantId, int seedCount );
        void PlayerPlantFail();

        void PlayerStartHarvest( IWorker player );
        void PlayerHarvestFinish();

        void PlayerStartReclaim( IWorker player );
        void PlayerReclaimFinish();
        void PlayerReclaimFail();

        void AddWater( float value );

        string PlantPlatformTitle { get; }
        
        int MaxLevel { get; }
        int Level { get; }

        ICraftOption[] GetPlantOptions();
        float GetNeedWaterCount();

        bool IsFishCage { get; }
    }

    /// <summary>
    /// Plant is the first member and so the default value.
    /// </summary>
    public enum PlantPlatformType
    {
        Plant,
        Grind,
        Dispensary,
        FishingCage,
    }
}
