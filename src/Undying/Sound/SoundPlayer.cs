using FMODUnity;
using UnityEngine;

namespace Undying.Sound
{
    /// <summary>
    /// Plays sound events through FMOD.
    /// </summary>
    public static class SoundPlayer
    {
        public static void PlayOneShot(string eventPath, Vector3 position)
        {
            RuntimeManager.PlayOneShot(eventPath, position);
        }
    }
}
