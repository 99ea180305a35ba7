using UnityEngine;

namespace Undying
{
	/// <summary>
	/// 标记物体不参与资源统计
	/// </summary>
	public class NotIncludedInResourceInfoTag : MonoBehaviour
	{

	}
}
