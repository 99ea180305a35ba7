/*
 * Abstract recipe asset with fuel, power and time costs. Subclasses decide, from the craft-area
 * items and a material-count rate, whether it can craft and what the output and bonus output are.
 */
using Undying.Item;
using UnityEngine;

namespace Undying
{
    public abstract class CookRecipeBase : ScriptableObject
    {
        public int FuelCount;
        public int PowerCost;
        public int TimeCost;
        
        public abstract bool CheckCanCraft(ItemInfo[] craftArea, float materialCountRate);
        
        public abstract ItemInfo GetOutput(ItemInfo[] craftArea, float materialCountRate);
        
        public abstract ItemInfo GetBonusOutput(ItemInfo[] craftArea);

        public abstract ItemInfo TargetOutput { get; }
    }
}
