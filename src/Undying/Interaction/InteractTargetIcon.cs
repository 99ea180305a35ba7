using UnityEngine;

namespace Undying.Interaction
{
    /// <summary>
    /// The icon over an interact target: whether it shows, and the icon it was given.
    /// </summary>
    public class InteractTargetIcon : MonoBehaviour, IInteractTargetIcon
    {
        public bool Enable { get; set; }
        public string IconName { get; private set; }

        public void SetIcon(string iconName)
        {
            IconName = iconName;
        }
    }
}
