/*
 * Extends the craft platform with cooking. It gives the output with a percentage, material costs
 * with or without fuel, separate water and food success calls, and opening and closing.
 */
using Undying.Item;
using UnityEngine;

namespace Undying.Actor
{
    public interface ICookPlatform : ICraftPlatform, IUpgradable
    {
        Vector3 DropCenter { get; }
        ItemInfo GetOutput(out float percentage);
        void CloseCookPlatform();
        ItemMaterial[] GetMaterialsCost( bool includeFuel );
        void CookWaterSuccess();
        void CookFoodSuccess();
        void OpenCookPlatform();

        void SetProgress( float value );
    }
}
