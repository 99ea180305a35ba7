/*
 * Drives one plant platform through reclaiming, planting, growing with water, harvesting and back
 * to plantable. After each step it checks how the progress icon passes the platform's state on to
 * the interact icon and the progress bar. Private fields are filled through StandIn.SetField, and
 * StandIn.RunFrames advances the game so the icon's per-frame updates take effect.
 */
using System.Collections.Generic;
using Undying;
using Undying.Interaction;
using Undying.Item;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The plant platform behind its progress icon, as frames run.
    /// </summary>
    public class PlantPlatformTests : SceneTest
    {
        [Fact]
        public void ProgressIconFollowsThePlotFromReclaimToHarvest()
        {
            var platform = Add<PlantPlatformBehaviour>("PlantPlatform");
            var icon = platform.gameObject.AddComponent<InteractTargetIcon>();
            var progressIcon = platform.gameObject.AddComponent<PlantPlatformProgressIcon>();
            var bar = Add<PlantProgressBar>("ProgressBar");
            var growing = new Sprite();
            var watering = new Sprite();
            StandIn.SetField(progressIcon, "progressBar", bar);
            StandIn.SetField(progressIcon, "growingIconSprite", growing);
            StandIn.SetField(progressIcon, "wateringIconSprite", watering);
            StandIn.SetField(progressIcon, "reclaimIconName", "Reclaim");
            StandIn.SetField(progressIcon, "plantIconName", "Plant");
            StandIn.SetField(platform, "needReclaim", true);
            StandIn.SetField(platform, "needWaterCount", 10f);
            var crop = new ItemInfo { itemId = "Carrot", count = 2 };
            StandIn.SetField(platform, "plantDatas", new List<PlantData> { new PlantData { plantId = "CarrotSeed", growSeconds = 1, crop = crop } });

            // One frame lets the progress icon read the platform before any icon state is checked.
            StandIn.RunFrames(1);
            Assert.True(platform.CanReclaim);
            Assert.True(icon.Enable);
            Assert.Equal("Reclaim", icon.IconName);
            // While the plot still needs reclaiming, the interact icon carries the reclaim name
            // and the bar stays hidden.
            Assert.False(bar.Visible);

            platform.PlayerReclaimFinish();
            StandIn.RunFrames(1);
            Assert.True(platform.Plantable);
            Assert.Equal("Plant", icon.IconName);

            // Plants a count of 3 and adds 4 of the 10 water needed.
            platform.PlayerPlantFinish("CarrotSeed", 3);
            platform.AddWater(4);
            StandIn.RunFrames(10);
            Assert.InRange(platform.GrowProgress, 0.19f, 0.21f);
            // The bar value stays just below GrowProgress, so it is not a direct copy of it.
            Assert.InRange(bar.Progress, 0.17f, 0.19f);
            // During growth the interact icon is off and the bar shows the growing sprite.
            Assert.False(icon.Enable);
            Assert.Same(growing, bar.IconSprite);
            Assert.False(bar.UseSecondTexture);

            StandIn.RunFrames(30);
            // Once the water is used up, the bar switches to its second texture and the watering
            // sprite, and there is no crop yet.
            Assert.True(platform.LackWater);
            Assert.InRange(platform.GrowProgress, 0.39f, 0.41f);
            Assert.True(bar.UseSecondTexture);
            Assert.Same(watering, bar.IconSprite);
            Assert.Empty(platform.CropItems);

            platform.AddWater(20);
            // Adding 20 caps the water value at the 10 needed.
            Assert.Equal(10f, platform.WateringValue);
            StandIn.RunFrames(40);
            Assert.True(platform.Harvestable);
            // The crop count is the plant data's crop count times the planted count: 2 × 3 = 6.
            Assert.Equal(new[] { new ItemInfo { itemId = "Carrot", count = 6 } }, platform.CropItems);

            // Harvesting empties the plot, and it becomes plantable again with the plant icon
            // name.
            platform.PlayerHarvestFinish();
            StandIn.RunFrames(1);
            Assert.False(platform.Planted);
            Assert.True(platform.Plantable);
            Assert.Equal("Plant", icon.IconName);
        }
    }
}
