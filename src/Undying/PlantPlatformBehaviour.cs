/*
 * Tracks one plot through reclaim, planting, growth and harvest in private fields: whether it has
 * been reclaimed, the PlantData planted, the seed count, growth progress from 0 to 1, and the
 * water held. Interaction code calls a Start method, which only records the worker, then a Finish
 * or Fail method; the Finish methods change the plot's state. Update advances growth each frame
 * while a plant is growing and water remains, and AddWater refills the plot. Most properties
 * expose inspector settings read-only or derive flags from this state.
 */
using System.Collections.Generic;
using Undying.Item;
using UnityEngine;

namespace Undying
{
    /// <summary>
    /// A plot that is reclaimed when it needs it, planted with seeds, grown while it has water, and
    /// harvested once the crop is grown.
    /// </summary>
    public class PlantPlatformBehaviour : MonoBehaviour, IPlantPlatformBehaviour
    {
        [SerializeField] PlantPlatformType platformType;
        [SerializeField] bool needReclaim;
        [SerializeField] string toolItemId;
        [SerializeField] float toolEnduranceCost;
        [SerializeField] string waterItemId;
        /// <summary>
        /// The water one whole growth uses, and the most the plot holds.
        /// </summary>
        [SerializeField] float needWaterCount;
        [SerializeField] List<PlantData> plantDatas;
        [SerializeField] string reclaimInteractId;
        [SerializeField] string plantInteractId;
        [SerializeField] string wateringInteractId;
        [SerializeField] string harvestInteractId;
        [SerializeField] string plantPlatformTitle;
        [SerializeField] string noSeedTerm;
        [SerializeField] int level;
        [SerializeField] int maxLevel;
        [SerializeField] Transform anchor;

        /// <summary>
        /// The Start calls only store the worker; every Finish and Fail call sets it back to null.
        /// </summary>
        IWorker _worker;
        bool _hasReclaim;
        PlantData _plant;
        int _seedCount;
        float _growProgress;
        float _water;

        /// <summary>
        /// Grows by deltaTime over growSeconds while there is water, and uses water as it grows.
        /// </summary>
        void Update()
        {
            // Growth waits while nothing is planted, after the crop is grown, or while the plot is
            // dry.
            if (!Planted || HasCrop || _water <= 0)
            {
                return;
            }

            // Example: growSeconds 2 and deltaTime 0.02 add 0.01; the clamp keeps progress at most
            // 1.
            var progress = Mathf.Clamp(_growProgress + Time.deltaTime / _plant.growSeconds, 0, 1);
            // Water used is the progress actually made times needWaterCount, so one whole growth
            // uses needWaterCount; with 10 that is 0.1 per 0.01 step, and a step with too little
            // water left still completes while water stops at 0.
            _water = Mathf.Clamp(_water - (progress - _growProgress) * needWaterCount, 0, needWaterCount);
            _growProgress = progress;
        }

        public bool NeedReclaim => needReclaim;
        public bool HasReclaim => _hasReclaim;
        public PlantPlatformType PlatformType => platformType;
        /// <summary>
        /// A plot that never needs reclaiming is plantable whenever it is empty; one that does
        /// needs a finished reclaim first.
        /// </summary>
        public bool Plantable => (_hasReclaim || !needReclaim) && !Planted;
        public bool Planted => _plant != null;
        public bool HasCrop => Planted && _growProgress >= 1;
        /// <summary>
        /// Only a growing plant lacks water; an empty or grown plot never does.
        /// </summary>
        public bool LackWater => Planted && !HasCrop && _water <= 0;
        /// <summary>
        /// True whenever the plot is below full, planted or not.
        /// </summary>
        public bool NeedWater => _water < needWaterCount;
        public List<PlantData> PlantDatas => plantDatas;
        public string NoSeedTerm => noSeedTerm;
        public float GrowProgress => _growProgress;
        public float PlantProgress { get; set; }
        public bool Harvestable => HasCrop;

        /// <summary>
        /// The crop of one seed times the seeds planted, once grown.
        /// </summary>
        public ItemInfo[] CropItems => HasCrop
            ? new[] { new ItemInfo { itemId = _plant.crop.itemId, count = _plant.crop.count * _seedCount } }
            : new ItemInfo[0];

        public ItemInfo CodyAdditionalCropItem => Planted ? _plant.codyAdditionalCrop : default;
        public float WateringValue => _water;
        public GameObject Entity => gameObject;
        public bool CanReclaim => needReclaim && !_hasReclaim;
        public string ToolItemId => toolItemId;
        public float ToolEnduranceCost => toolEnduranceCost;
        /// <summary>
        /// Falls back to the plot's own transform when no anchor is set.
        /// </summary>
        public Transform Anchor => anchor ? anchor : transform;
        public string ReclaimInteractId => reclaimInteractId;
        public string PlantInteractId => plantInteractId;
        public string WateringInteractId => wateringInteractId;
        public string HarvestInteractId => harvestInteractId;
        public string WaterItemId => waterItemId;
        public string PlantPlatformTitle => plantPlatformTitle;
        public int MaxLevel => maxLevel;
        public int Level => level;
        public bool IsFishCage => platformType == PlantPlatformType.FishingCage;

        public void PlayerStartPlant(IWorker player)
        {
            _worker = player;
        }

        public void PlayerPlantFinish(string plantId, int seedCount)
        {
            // An id with no matching PlantData leaves _plant null, so the plot stays unplanted;
            // water already in the plot is kept.
            _plant = plantDatas.Find(p => p.plantId == plantId);
            _seedCount = seedCount;
            _growProgress = 0;
            _worker = null;
        }

        public void PlayerPlantFail()
        {
            _worker = null;
        }

        public void PlayerStartHarvest(IWorker player)
        {
            _worker = player;
        }

        public void PlayerHarvestFinish()
        {
            // The reclaim flag and the water stay, so the next planting needs no new reclaim.
            _plant = null;
            _seedCount = 0;
            _growProgress = 0;
            _worker = null;
        }

        public void PlayerStartReclaim(IWorker player)
        {
            _worker = player;
        }

        public void PlayerReclaimFinish()
        {
            _hasReclaim = true;
            _worker = null;
        }

        public void PlayerReclaimFail()
        {
            _worker = null;
        }

        /// <summary>
        /// Fills up to needWaterCount.
        /// </summary>
        public void AddWater(float value)
        {
            // A negative value cannot take water below 0.
            _water = Mathf.Clamp(_water + value, 0, needWaterCount);
        }

        public ICraftOption[] GetPlantOptions()
        {
            // Copies the list's PlantData entries into a new array, which array covariance lets
            // stand as ICraftOption[].
            return plantDatas.ToArray();
        }

        /// <summary>
        /// The water still missing before the plot is full.
        /// </summary>
        public float GetNeedWaterCount()
        {
            // With needWaterCount 10 and 5 water held, 5 is missing; a full plot gives 0.
            return needWaterCount - _water;
        }
    }
}
