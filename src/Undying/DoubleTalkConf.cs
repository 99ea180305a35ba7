/*
 * Configuration asset for a talk activity, reached through a lazily loaded static instance.
 */
using SF;
using UnityEngine;

namespace Undying
{
    [CreateAssetMenu(menuName = "Conf/DoubleTalkConf")]
    public class DoubleTalkConf : ScriptableObject
    {
        /// <summary>
        /// This field is public, so anything assigning it directly skips the load below.
        /// </summary>
        public static DoubleTalkConf _instance;

        
        [Header ("每天中哪个时段可玩")]
        public float[] timeRange;

        [Header("触发百分比")]
        public float[] percent;

        /// <summary>
        /// Entries are paired with percent by index, so the two arrays line up element by element.
        /// </summary>
        [Header("与百分比顺序对应的游玩动作")]
        public CodyPlay[] playForPercent;

        [Header("time-时间消耗-秒")]
        public float timeTalk;

        [Header("耐久消耗")]
        public float itemReduce;
        
        [Header("恢复")]
        public float talkRecoverValue;
        
        public float failMoodValue;
        
        [Header("口琴音效")]
        public string  mouthOrganClip;
        
        /// <summary>
        /// The first read loads the asset from a fixed path and blocks until the load completes;
        /// later reads reuse the cached copy. Unity's null check also reloads it if the cached
        /// asset was destroyed.
        /// </summary>
        public static DoubleTalkConf instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = SAssetsManager.Instance.LoadAsset<DoubleTalkConf>("Assets/_GameAssets/conf/DoubleTalkConf.asset").WaitForCompletion();
                }
                return DoubleTalkConf._instance;
            }
        }
    }
}
