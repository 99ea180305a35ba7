/*
 * Keeps a plant platform's progress bar and interaction icon in step with its state, re-evaluated
 * every physics step. Both interfaces are fetched from the same GameObject at Start.
 */
using UnityEngine;
using Undying.Interaction;

namespace Undying
{
    public class PlantPlatformProgressIcon : MonoBehaviour
    {
        [SerializeField] PlantProgressBar progressBar;
        [SerializeField] Sprite growingIconSprite;
        [SerializeField] Sprite wateringIconSprite;
        [SerializeField] string reclaimIconName;
        [SerializeField] string plantIconName;
        IPlantPlatformBehaviour _platform;
        IInteractTargetIcon _interactIcon;

        void Start()
        {
            _platform = GetComponent<IPlantPlatformBehaviour>();
            _interactIcon = GetComponent<IInteractTargetIcon>();
        }

        void FixedUpdate()
        {
            RefreshIcon();
        }

        /// <summary>
        /// Branch order sets priority. A growing crop shows the bar and hides the interact icon,
        /// using the water sprite and second texture when the crop lacks water and the growth
        /// sprite otherwise. Failing that, reclaim is offered while needed and not yet done.
        /// Anything else, including a fully grown crop, shows the plant icon.
        /// </summary>
        void RefreshIcon()
        {
            if (_platform.Planted && !_platform.HasCrop)
            {
                progressBar.SetProgress(_platform.GrowProgress);
                progressBar.SetUseSecondTexture(_platform.LackWater);
                progressBar.IconSprite = _platform.LackWater ? wateringIconSprite : growingIconSprite;
                _interactIcon.Enable = false;
            }
            else if (_platform.NeedReclaim && !_platform.HasReclaim)
            {
                // -1 is passed in place of a progress value in both non-growing branches.
                progressBar.SetProgress(-1f);
                _interactIcon.Enable = true;
                _interactIcon.SetIcon(reclaimIconName);
            }
            else
            {
                progressBar.SetProgress(-1f);
                _interactIcon.Enable = true;
                _interactIcon.SetIcon(plantIconName);
            }
        }
    }
}
