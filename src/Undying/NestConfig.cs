/*
 * Asset holding a nest's animal prefab, spawn cap, generation rate and radius.
 */
using UnityEngine;

namespace Undying
{
    [CreateAssetMenu(menuName = "Undying/Configs/NestConfig(巢穴配置)")]
    public class NestConfig : ScriptableObject
    {
        public GameObject animalPrefab;
        public uint maxCount = 3;
        public uint generateRate = 1;
        public float radius =1;
    }
}
