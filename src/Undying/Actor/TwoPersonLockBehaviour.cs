/*
 * Drives a lock that two workers open together. PlayerJoin fills the main or help slot, and
 * StartUnlock raises the Unlocking flag. EndUnlock(true) marks the bound lock actor unlocked, sets
 * the just-unlocked flag and plays the open timeline. When bound to an actor that is already
 * unlocked, OnBind jumps the timeline to its end instead. The cost properties read either
 * unlockItem or the older material, tool and tool-ID fields, depending on useNewConfig.
 */
using Undying.Interaction;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using Undying;

namespace Undying.Actor
{
    public class TwoPersonLockBehaviour : LockBehaviour, ILock, IWorkTarget, IInteractTarget, IProgressReader, IMinimapActor
    {
        /// <summary>
        /// Timeline played when the lock opens. When it is null, SetOpenState returns before doing
        /// anything.
        /// </summary>
        [SerializeField] private PlayableDirector  openAnimation;
        [SerializeField] private Transform         mainPlayerActionAnchor;
        [SerializeField] private Transform         partnerPlayerActionAnchor;
        /// <summary>
        /// Selects the source for every cost property. True reads only unlockItem; false falls back
        /// through unlockMaterial, unlockTool and toolItemId.
        /// </summary>
        [SerializeField] private bool              useNewConfig;
        [SerializeField] private ItemDescription   unlockItem;
        [SerializeField] private ItemDescription   unlockMaterial;
        [SerializeField] private ItemDescription   unlockTool;
        /// <summary>
        /// Last fallback in UnlockNeedItemIdOrGroupId under the old config. Under that config, a
        /// non-empty value also makes WillCostItemEndurance true.
        /// </summary>
        [SerializeField] private string            toolItemId = "Item_Weapon_Melee_Crowbar_T01";
        /// <summary>
        /// Endurance cost reported by UnlockCostItemEndurance only when useNewConfig is false.
        /// </summary>
        [SerializeField] private float             enduranceReduce = 1;
        [SerializeField] private UnlockAnimationType animationType;
        [SerializeField] private string interactDescription;
        /// <summary>
        /// Returned by InteractId. IsFix is true only for the two repair values listed in its
        /// switch.
        /// </summary>
        [SerializeField] private string interactId = "InteractData_Repair_Bridge";

        private List<string> InteractIdList = new List<string>()
        {
            "InteractData_Repair_Bridge",
            "InteractData_Repair_TrestleBridge",
            "InteractData_CoopUnlock_BarnDoor",
            "InteractData_CoopUnlock_LabDoor",
        };

        /// <summary>
        /// Shown on the minimap only while locked. It reads lockActor through Unlocked, so
        /// lockActor must be set before this is read.
        /// </summary>
        public bool MinimapProxyActive => !Unlocked;
        
        /// <summary>
        /// Restores the look of an actor that was loaded already unlocked. The timeline is moved
        /// straight to its end, and _justUnlocked stays false.
        /// </summary>
        protected override void OnBind()
        {
            if( lockActor.unlocked )
            {
                SetOpenState( jumpToEnd: true );
            }
        }

        /// <summary>
        /// The count comes from unlockItem under the new config and from unlockMaterial under the
        /// old one. unlockTool is never read here.
        /// </summary>
        public int UnlockCostItemCount
        {
            get { return useNewConfig ? unlockItem.Count: unlockMaterial.Count; }
        }

        public float UnlockCostItemEndurance
        {
            // Under the old config the endurance is the fixed enduranceReduce value, 1 by default,
            // whichever item is needed.
            get { return useNewConfig ? unlockItem.Endurance : enduranceReduce; }
        }

        public string UnlockNeedItemIdOrGroupId
        {
            // Resolves the one ID the unlock needs. Under the old config it takes the first
            // non-empty of three fields. For example, with empty material and tool IDs it returns
            // the default toolItemId; if all three are empty it returns string.Empty.
            get
            {
                // 满足新的条件
                if (useNewConfig)
                {
                    // 物品为组
                    if (unlockItem.isGroup)
                    {
                        return unlockItem.groupId;
                    }

                    return unlockItem.ItemId;
                }
                else
                {
                    // Old
                    if (!string.IsNullOrEmpty(unlockMaterial.ItemId))
                    {
                        return unlockMaterial.ItemId;
                    }
                    else if (!string.IsNullOrEmpty(unlockTool.ItemId))
                    {
                        return unlockTool.ItemId;
                    }
                    else if (!string.IsNullOrEmpty(toolItemId))
                    {
                        return toolItemId;
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// 消耗物品是否为组
        /// </summary>
        public bool NeedItemIsGroup
        {
            // Reads unlockItem whatever useNewConfig holds.
            get => unlockItem.isGroup;
        }

        public bool WillCostItemCount
        {
            get
            {
                // New config: true only for ItemNeedType.Count. Old config: true when
                // unlockMaterial.Count is non-zero, so a Count of 3 gives true and a Count of 0
                // gives false.
                return useNewConfig
                    ? unlockItem.needType == ItemNeedType.Count : unlockMaterial.Count != 0;
            }
        }

        public bool WillCostItemEndurance
        {
            get
            {
                // New config: true only for ItemNeedType.Endurance, so this flag and
                // WillCostItemCount cannot both be true. Old config: true whenever toolItemId is
                // non-empty, independent of the count flag, so both can be true.
                return useNewConfig
                    ? unlockItem.needType == ItemNeedType.Endurance : !string.IsNullOrEmpty( toolItemId );
            }
        }
        public bool IsTwoPersonLock => true;
        /// <summary>
        /// Fixed at 5 for every instance.
        /// </summary>
        public float UnLockTimeInMin { get => 5; }
        /// <summary>
        /// Set when EndUnlock succeeds, so a lock loaded unlocked reads false.
        /// </summary>
        bool _justUnlocked = false;

        /// <summary>
        /// Once set, the flag stays true for the life of this instance, because no member here
        /// resets it.
        /// </summary>
        public bool GetJustUnlock()
        {
            return _justUnlocked;
        }

        /// <summary>
        /// Fills one slot by role and overwrites any worker already in it. The same worker can hold
        /// both slots if it joins once as main and once as help.
        /// </summary>
        public void PlayerJoin( IWorker player, bool isHelp )
        {
            if( !isHelp )
            {
                MainWorker = player;
            }
            else
            {
                HelpWorker = player;
            }
        }


        /// <summary>
        /// The two slots are checked separately, so a worker held in both is removed from both. A
        /// worker in neither leaves both slots unchanged.
        /// </summary>
        public void PlayerExit( IWorker player )
        {
            if( MainWorker == player )
            {
                MainWorker = null;
            }

            if( HelpWorker == player )
            {
                HelpWorker = null;
            }
        }

        public GameObject GameObject
        {
            get => gameObject;
        }

        /// <summary>
        /// Offered only while an actor is bound and still locked. Unlike Unlocked, this checks
        /// lockActor for null first.
        /// </summary>
        public bool Available
        {
            get
            {
                return lockActor != null && !lockActor.unlocked;
            }
        }

        public float InteractDistance => 10;


        public int Priority
        {
            get => 0;
        }

        public Vector3 GetOperationTipPosition() {
            return transform.position;
        }

        /// <summary>
        /// Never casts: for any T, target is set to null and the result is false.
        /// </summary>
        public bool TryCast<T>( out T target ) where T : class
        {
            target = default;
            return false;
        }


        public string GetDialogTitle()
        {
            return string.Empty;
        }

        public string InteractTerm
        {
            get;
        }

        public bool CodyCanUnlock
        {
            get => false;
        }

        public GameObject LockedContent
        {
            get;
            private set;
        }

        /// <summary>
        /// Completes a successful unlock at once, without StartUnlock, and also clears both worker
        /// slots through EndUnlock.
        /// </summary>
        public void Unlock()
        {
            EndUnlock( success: true );
        }

        public Transform AnlingAnchor
        {
            get => mainPlayerActionAnchor;
        }

        public Transform CodyAnchor
        {
            get => partnerPlayerActionAnchor;
        }

        // Derived from IProgressReader
        public float _Progress 
        {
            get; 
            set; 
        }
       
        public IWorker MainWorker
        {
            get;
            private set;
        }
        
        public IWorker HelpWorker
        {
            get;
            private set;
        }

        // Derived from IWorkTarget
        public bool Unlocked
        {
            get => lockActor.unlocked;
        }

        // Derived from IWorkTarget
        public bool Unlocking
        {
            get;
            private set;
        }

        public UnlockAnimationType AnimationType
        {
            get => animationType;
        }


        // Derived from IWorkTarget
        public void StartUnlock()
        {
            // Only raises the flag. The worker slots are not checked here, and only EndUnlock
            // lowers the flag again.
            Unlocking = true;
        }

        // Derived from IWorkTarget
        public void EndUnlock( bool success )
        {
            // On success the actor is marked unlocked, and the timeline plays without jumping to
            // the end. Both outcomes then clear Unlocking and both worker slots, so workers must
            // call PlayerJoin again before another attempt.
            if( success )
            {
                lockActor.unlocked = true;
                _justUnlocked = true;
                SetOpenState( jumpToEnd: false );
            }

            Unlocking = false;
            MainWorker = null;
            HelpWorker = null;
        }

        public string InteractId
        {
            get => interactId;
        }
        
        public bool IsFix
        {
            get
            {
                // True only for the two repair interact IDs; any other ID gives false.
                return InteractId switch
                       {
                           "InteractData_Repair_Bridge" => true,
                           "InteractData_Repair_TrestleBridge" => true,
                           _ => false
                       };
            }
        }

        public Vector3 GetMainPlayerActionPosition()
        {
            return mainPlayerActionAnchor.transform.position;
        }

        public Vector3 GetMainPlayerActionFaceToPosition()
        {
            // Returns a point one unit ahead of the main anchor along its forward axis, as the
            // point to face. For example, an anchor at (0,0,0) facing +Z gives (0,0,1).
            return mainPlayerActionAnchor.transform.position + mainPlayerActionAnchor.transform.forward;
        }

        public Vector3 GetPartnerPlayerActionPosition ()
        {
            return partnerPlayerActionAnchor.transform.position;
        }

        /// <summary>
        /// With jumpToEnd, the time is set to the playable asset's duration after Play, landing on
        /// the final frame. With no asset assigned, only Play runs.
        /// </summary>
        void SetOpenState( bool jumpToEnd )
        {
            if( openAnimation == null )
            {
                return;
            }

            openAnimation.Play();

            if( jumpToEnd && openAnimation != null && openAnimation.playableAsset != null )
            {
                openAnimation.time = openAnimation.playableAsset.duration;
            }
        }

        
    }
}
