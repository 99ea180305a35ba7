/*
 * Asset pairing a required item with how many have been delivered. NeedCount goes negative once
 * overfilled; for example, count 5 and currCount 7 give -2.
 */
namespace Undying.Actor {
	[UnityEngine.CreateAssetMenu(menuName = "Config/Boat/ItemRequirement")]
	public class BoatItemRequirement : UnityEngine.ScriptableObject {
		public Undying.Item.ItemInfo item;
		[UnityEngine.HideInInspector]
		public int currCount;

		public bool IsFullfilled => currCount >= item.count;
		public int NeedCount => item.count - currCount;
	}
}
