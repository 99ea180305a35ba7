/*
 * Scene data for the robot toy: spawn points, an enrichment level and a per-hour collection
 * factor, plus a reachability filter for the points.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Undying {
public class RobotToy_SceneInfo : MonoBehaviour {
       
	[Header("Movement")]
	public Transform[] GenPoses;
	public LocationEnrichment locationEnrichment;

	[Header("Collection")]
	public float collectionFactorPerHour = 1f;

	public string GetInventoryDescription()
	{
		// The enum name ends the key; for example, Mid reads the key ending in
		// LocationEnrichment/Scarp/Mid.
		return Language.GetTheTranslation("UI/Item/Collector/LocationEnrichment/Scarp/" + locationEnrichment.ToString());
	}
		   
	public void SelectAvailablePoints()
	{
	}

	/// <summary>
	/// Keeps points that have a complete NavMesh path from startPos over all areas, in GenPoses
	/// order. Partial or failed paths drop out, and an empty array means none are reachable.
	/// </summary>
	public Transform[] GetAvailablePoints(Vector3 startPos)
	{
		var points = new System.Collections.Generic.List<Transform>();
		for (var i = 0; i < GenPoses.Length; i++)
		{
			var path = new NavMeshPath();
			var toTest = GenPoses[i];
			if (NavMesh.CalculatePath(startPos, toTest.position, NavMesh.AllAreas, path)
				&& path.status == NavMeshPathStatus.PathComplete)
				points.Add(toTest);
		}

		return points.ToArray();
	}
	public enum LocationEnrichment
	{
		Low,
		Mid,
		High,
	}
}
}
