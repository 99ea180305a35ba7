/*
 * Computes a storage box's upgrade and downgrade costs. Each base material is copied and raised by
 * a per-level increment taken from the matching infinity material. Both methods apply the same
 * rule and differ only in source list and return type.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Undying
{
    [CreateAssetMenu(menuName = "Undying/Actor/StorageBox/StorageBoxUpgradeData")]
    public class StorageBoxUpgradeData : ScriptableObject
    {
        public int infinityMatMaxLevel = 10;
        public List<ItemMaterial> _infinityMats;
        public List<ItemMaterial> _upgradeMats;
        public List<ItemMaterial> _downgradeMats;

        /// <summary>
        /// Level is clamped to 0..infinityMatMaxLevel before multiplying. For example, base 5 with
        /// infinity count 2 gives 5 + 8 = 13 at level 4, 25 at level 15 with max 10, and 5 at any
        /// negative level.
        /// </summary>
        public ItemMaterial[] GetUpgradeMaterials(int level = 0)
        {
            List<ItemMaterial> ret = new List<ItemMaterial>();
            foreach (var upgradeMat in _upgradeMats)
            {
                int numPlus = 0;
                foreach (var infMat in _infinityMats)
                {
                    // Only the first infinity entry with this item ID is used; materials with no
                    // match keep their base count.
                    if (infMat.itemId == upgradeMat.itemId)
                    {
                        numPlus = infMat.count *Mathf.Clamp(level, 0, infinityMatMaxLevel);
                        break;
                    }
                }

                // New entries are built, so editing the result leaves the asset's lists untouched.
                ret.Add(new ItemMaterial()
                {
                    itemId = upgradeMat.itemId,
                    count = upgradeMat.count + numPlus
                });
            }
            return ret.ToArray();
        }

        public List<ItemMaterial> GetDowngradeMaterials(int level)
        {
            List<ItemMaterial> ret = new List<ItemMaterial>();
            foreach (var downgradeMat in _downgradeMats)
            {
                int numPlus = 0;
                foreach (var infMat in _infinityMats)
                {
                    if (infMat.itemId == downgradeMat.itemId)
                    {
                        // Same clamp as the upgrade path; the default level there is 0, but here
                        // the caller must pass one.
                        numPlus = infMat.count *Mathf.Clamp(level, 0, infinityMatMaxLevel);
                        break;
                    }
                }

                ret.Add(new ItemMaterial()
                {
                    itemId = downgradeMat.itemId,
                    count = downgradeMat.count + numPlus
                });
            }
            return ret;
        }
        
    }
}
