/*
 * Checks what scene info and config assets derive from field data set directly in each test: robot
 * toy descriptions and reachable points, storage box upgrade and downgrade costs, boat item
 * requirements, and the double-talk config loaded from its asset. Each test builds its objects
 * through the base class, which gives it a fresh scene that is unloaded afterwards.
 */
using Undying;
using Undying.Actor;
using Undying.Item;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Scene info and config assets: what they compute from their data.
    /// </summary>
    public class ConfigDataTests : SceneTest
    {
        [Fact]
        public void RobotToyDescribesItsEnrichmentAndKeepsPointsWithACompletePath()
        {
            var info = Add<RobotToy_SceneInfo>("RobotToy");
            info.locationEnrichment = RobotToy_SceneInfo.LocationEnrichment.Mid;
            Assert.Equal("Some scrap to collect here", info.GetInventoryDescription());
            // An unknown key comes back unchanged, so a missing translation shows as its own key.
            Assert.Equal("UI/Unknown", Language.GetTheTranslation("UI/Unknown"));

            // The first two areas overlap and form one joined region, while the third stands
            // apart, so only points on the joined pair have a complete path from the origin.
            StandIn.AddNavMeshArea(new Vector3(0, 0, 0), new Vector3(10, 1, 10));
            StandIn.AddNavMeshArea(new Vector3(9, 0, 0), new Vector3(10, 1, 10));
            StandIn.AddNavMeshArea(new Vector3(40, 0, 0), new Vector3(10, 1, 10));
            Transform Point(float x)
            {
                var point = new GameObject("Point").transform;
                point.position = new Vector3(x, 0, 0);
                return point;
            }
            var near = Point(2);
            var joined = Point(12);
            info.GenPoses = new[] { near, joined, Point(40), Point(100) };

            // Only the points at 2 and 12 are kept, in input order: 40 lies on the separate area
            // and 100 on no area.
            Assert.Equal(new[] { near, joined }, info.GetAvailablePoints(new Vector3(0, 0, 0)));
            // From x 100, which is on no area, no point has a path, and the result is an empty
            // collection rather than null.
            Assert.Empty(info.GetAvailablePoints(new Vector3(100, 0, 0)));
        }

        [Fact]
        public void StorageBoxCostsAddTheFirstInfinityCountPerClampedLevel()
        {
            var data = ScriptableObject.CreateInstance<StorageBoxUpgradeData>();
            // Caps the level used in the per-level infinity cost at 3.
            data.infinityMatMaxLevel = 3;
            ItemMaterial Material(string itemId, int count)
            {
                return new ItemMaterial { itemId = itemId, count = count };
            }
            // Only the first infinity entry's count is added per level; the second entry's 7 never
            // appears in any result below.
            data._infinityMats.Add(Material("Wood", 2));
            data._infinityMats.Add(Material("Wood", 7));
            data._upgradeMats.Add(Material("Wood", 5));
            data._upgradeMats.Add(Material("Nail", 4));
            data._downgradeMats.Add(Material("Wood", 1));

            var upgrade = data.GetUpgradeMaterials(2);
            // Level 2 gives 5 + 2 × 2 = 9 Wood, and Nail, with no matching infinity entry, keeps
            // its base 4.
            Assert.Equal(("Wood", 9), (upgrade[0].itemId, upgrade[0].count));
            Assert.Equal(("Nail", 4), (upgrade[1].itemId, upgrade[1].count));
            // Level 10 clamps to 3, giving 5 + 3 × 2 = 11.
            Assert.Equal(11, data.GetUpgradeMaterials(10)[0].count);
            // A negative level clamps to 0, leaving the base count of 5.
            Assert.Equal(5, data.GetUpgradeMaterials(-1)[0].count);
            // The downgrade at level 2 adds the same increment: 1 + 2 × 2 = 5.
            Assert.Equal(5, data.GetDowngradeMaterials(2)[0].count);
        }

        [Fact]
        public void BoatRequirementIsFulfilledAtTheItemsCount()
        {
            var requirement = ScriptableObject.CreateInstance<BoatItemRequirement>();
            requirement.item = new ItemInfo { itemId = "Plank", count = 3 };
            requirement.currCount = 1;
            Assert.False(requirement.IsFullfilled);
            // NeedCount is the item count minus the current count: 3 − 1 = 2.
            Assert.Equal(2, requirement.NeedCount);

            requirement.currCount = 3;
            Assert.True(requirement.IsFullfilled);
            // At exactly the item count the requirement holds and nothing more is needed.
            Assert.Equal(0, requirement.NeedCount);
        }

        [Fact]
        public void DoubleTalkConfLoadsItsAssetOnce()
        {
            // The instance is loaded on first access, and the later read must return the same
            // object.
            var conf = DoubleTalkConf.instance;

            Assert.Equal("DoubleTalkConf", conf.name);
            Assert.Equal(new[] { 8f, 20f }, conf.timeRange);
            Assert.Equal(new[] { 0.5f, 0.8f, 1f }, conf.percent);
            Assert.Equal(new[] { CodyPlay.ReadBook, CodyPlay.PlayGameBoy, CodyPlay.MouthOrgan }, conf.playForPercent);
            Assert.Equal(60f, conf.timeTalk);
            Assert.Equal(-5f, conf.failMoodValue);
            Assert.Equal("event:/SFXV2/Character/MouthOrgan", conf.mouthOrganClip);
            Assert.Same(conf, DoubleTalkConf.instance);
        }
    }
}
