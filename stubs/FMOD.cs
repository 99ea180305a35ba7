// Stand-in for FMOD's Unity integration (FMODUnity): the audio engine is not rebuilt; a one-shot is logged
// with its event path and position.
using UnityEngine;

namespace FMODUnity
{
    /// <summary>
    /// Plays sound events.
    /// </summary>
    public static class RuntimeManager
    {
        public static void PlayOneShot(string path, Vector3 position = default)
        {
            Debug.Log("FMOD one-shot " + path + " at " + position);
        }
    }
}
