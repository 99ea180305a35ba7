using UnityEngine;

namespace Undying
{
    /// <summary>
    /// A progress bar with an icon; a progress below 0 hides it.
    /// </summary>
    public class PlantProgressBar : MonoBehaviour
    {
        public float Progress { get; private set; }
        public bool Visible => Progress >= 0;
        public bool UseSecondTexture { get; private set; }
        public Sprite IconSprite { get; set; }

        public void SetProgress(float progress)
        {
            Progress = progress;
        }

        public void SetUseSecondTexture(bool useSecondTexture)
        {
            UseSecondTexture = useSecondTexture;
        }
    }
}
