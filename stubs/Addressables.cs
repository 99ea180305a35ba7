// Stand-in for Unity's Addressables package: an address is a path below the output folder, and the asset is
// read from that file when its handle completes (a text file, or a ScriptableObject in Unity's YAML).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.ResourceManagement.AsyncOperations;
using YamlDotNet.RepresentationModel;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    /// <summary>
    /// A pending asset load.
    /// </summary>
    public struct AsyncOperationHandle<TObject>
    {
        readonly Func<TObject> _load;

        internal AsyncOperationHandle(Func<TObject> load)
        {
            _load = load;
        }

        public TObject WaitForCompletion()
        {
            return _load();
        }
    }
}

namespace UnityEngine.AddressableAssets
{
    /// <summary>
    /// Loads assets by address.
    /// </summary>
    public static class Addressables
    {
        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            var path = Path.Combine(AppContext.BaseDirectory, key.ToString());
            return new AsyncOperationHandle<TObject>(() => (TObject)Load(typeof(TObject), path));
        }

        static object Load(Type type, string path)
        {
            var text = File.ReadAllText(path);
            if (type == typeof(TextAsset))
            {
                return new TextAsset(text);
            }

            var yaml = new YamlStream();
            yaml.Load(new StringReader(text));
            var mapping = (YamlMappingNode)((YamlMappingNode)yaml.Documents[0].RootNode).Children["MonoBehaviour"];
            var asset = ScriptableObject.CreateInstance(type);
            foreach (var entry in mapping.Children)
            {
                var key = entry.Key.ToString();
                if (key == "m_Name")
                {
                    asset.name = entry.Value.ToString();
                    continue;
                }

                var field = StandIn.Fields(type).FirstOrDefault(f => f.Name == key);
                field?.SetValue(asset, Value(entry.Value, field.FieldType));
            }

            return asset;
        }

        /// <summary>
        /// A scalar as the field's type (enums as numbers, as Unity writes them), a sequence as an array.
        /// </summary>
        static object Value(YamlNode node, Type type)
        {
            if (type.IsArray)
            {
                var items = ((YamlSequenceNode)node).Children;
                var array = Array.CreateInstance(type.GetElementType(), items.Count);
                for (var i = 0; i < items.Count; i++)
                {
                    array.SetValue(Value(items[i], type.GetElementType()), i);
                }

                return array;
            }

            var scalar = ((YamlScalarNode)node).Value;
            return type.IsEnum
                ? Enum.ToObject(type, long.Parse(scalar, CultureInfo.InvariantCulture))
                : Convert.ChangeType(scalar, type, CultureInfo.InvariantCulture);
        }
    }
}
