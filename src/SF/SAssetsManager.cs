using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace SF
{
    /// <summary>
    /// Loads game assets by address through Addressables.
    /// </summary>
    public class SAssetsManager
    {
        public static SAssetsManager Instance { get; } = new SAssetsManager();

        public AsyncOperationHandle<T> LoadAsset<T>(string address)
        {
            return Addressables.LoadAssetAsync<T>(address);
        }
    }
}
