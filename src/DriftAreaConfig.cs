/*
 * Asset settings for a drift area: the item, a count cap, a 0 to 1 probability and path
 * identifiers.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Undying/Drift/DriftAreaConfig")]
public class DriftAreaConfig : ScriptableObject {

	public string configId;
	public ItemMaterial driftItem;
	public int maxCount;
	[Range(0, 1)] public float probability;
	public string[] paths;
}
