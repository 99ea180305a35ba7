/*
 * Exercises actor behaviours in a scene built through StandIn. Each test adds objects with the
 * behaviours, writes fixed guids into their GuidComponent, then adds an ActorManager and runs one
 * frame so that binding has happened. Round-trip tests call Save, unload the scene, rebuild the
 * same objects with the same guids and load again, expecting the saved state on the new instances.
 * Fields that the Inspector would fill are set by name with StandIn.SetField before the frame
 * runs, and event listeners record what was raised. The lock test also waits in real time to see a
 * delayed change to its director.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Undying;
using Undying.Actor;
using Undying.Interaction;
using UnityAtoms.BaseAtoms;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Actor behaviours, bound to their records by ActorManager in a scene, saved and loaded as the game does.
    /// </summary>
    public class ActorTests : SceneTest
    {
        /// <summary>
        /// A player who works on a lock.
        /// </summary>
        class Worker : IWorker
        {
        }

        /// <summary>
        /// Overwrites the serialized bytes of the GuidComponent on the actor's object, so that an
        /// actor rebuilt with the same guid matches the record saved before.
        /// </summary>
        static T AddActor<T>(string name, Guid guid) where T : Component
        {
            var actor = Add<T>(name);
            StandIn.SetField(actor.GetComponent<GuidComponent>(), "serializedGuid", guid.ToByteArray());
            return actor;
        }

        /// <summary>
        /// The manager is added after the actors, and one frame runs so that its frame messages
        /// have run; every assert after a call to Load relies on binding having happened by then.
        /// </summary>
        static ActorManager Load()
        {
            var manager = Add<ActorManager>("ActorManager");
            StandIn.RunFrames(1);
            return manager;
        }

        /// <summary>
        /// Save has to come before the unload, because the saved state is what the next Load gives
        /// to the rebuilt objects.
        /// </summary>
        static void SaveAndUnload(ActorManager manager)
        {
            manager.Save();
            StandIn.UnloadScene();
        }

        [Fact]
        public void ActorManagerBindsNewRecordsAndARebuiltSceneGetsItsSavedStateBack()
        {
            var doorGuid = Guid.NewGuid();
            var zombieGuid = Guid.NewGuid();
            var door = AddActor<OpenableDoorBehaviour>("Door", doorGuid);
            var zombie = AddActor<ZombieBreakControl>("ZombieBreak", zombieGuid);
            var manager = Load();

            Assert.True(door.Bound);
            Assert.True(zombie.Bound);
            Assert.False(door.Opened);
            var record = zombie.GetNewActor();
            // Animator.StringToHash is FNV-1a over the UTF-8 bytes, so "ZombieBreak" maps to the
            // same int in every run; the record's actor id is expected to equal it, and its
            // serialized id to equal the guid's bytes.
            Assert.Equal(Animator.StringToHash("ZombieBreak"), record.GetActorId());
            Assert.Equal(zombieGuid.ToByteArray(), record.GetSerializedId());
            door.Open();
            SaveAndUnload(manager);

            // New objects with the old guids; the new manager is not kept, since nothing is saved
            // again.
            door = AddActor<OpenableDoorBehaviour>("Door", doorGuid);
            zombie = AddActor<ZombieBreakControl>("ZombieBreak", zombieGuid);
            Load();
            Assert.True(door.Opened);
            Assert.True(zombie.Bound);
        }

        [Fact]
        public void ARecordOfAnotherTypeIsRefusedAndAnActorWithoutGuidComponentGetsTheEmptyId()
        {
            var lab = Add<LabPowerBehaviour>("LabPower");

            // A LockActor is a record of another type, so TryBind returns false and the lab stays
            // unbound; reading HasPower is then expected to throw NullReferenceException.
            Assert.False(lab.TryBind(new LockActor()));
            Assert.False(lab.Bound);
            Assert.Throws<NullReferenceException>(() => lab.HasPower);

            // With the GuidComponent removed, GetSerializedGuid is expected to return Guid.Empty
            // and to write a log line naming the object.
            UnityEngine.Object.DestroyImmediate(lab.GetComponent<GuidComponent>());
            Assert.Equal(Guid.Empty, lab.GetSerializedGuid());
            Assert.Contains("LabPower", Log.ToString());
        }

        [Fact]
        public void LevelPowerSwitchFlipsTheSourceAndItsStateIsSaved()
        {
            // Build runs twice with the same guid, so the second scene matches the saved record;
            // it wires the source and the switch to each other in both directions.
            var guid = Guid.NewGuid();
            (DeviceSwitchBehaviour, LevelPowerSourceBehaviour) Build()
            {
                var source = AddActor<LevelPowerSourceBehaviour>("PowerSource", guid);
                var toggle = Add<DeviceSwitchBehaviour>("Switch");
                StandIn.SetField(source, "toggle", toggle);
                StandIn.SetField(toggle, "powerSource", source);
                return (toggle, source);
            }
            var (toggle, source) = Build();
            var manager = Load();
            // Before the switch is flipped, the source provides no power.
            Assert.False(source.CanProvidePower);

            toggle.Toggle();
            Assert.True(toggle.IsOn);
            Assert.True(source.CanProvidePower);
            source.CostPower(5);
            Assert.Equal(999, source.RemainingPower);
            SaveAndUnload(manager);

            (toggle, source) = Build();
            // After loading, both the switch and the source read on again, so the switch state is
            // restored as well.
            Load();
            Assert.True(toggle.IsOn);
            Assert.True(source.CanProvidePower);
        }

        [Fact]
        public void LabPowerSwitchRaisesItsStateAndBindingRaisesTheSavedOne()
        {
            var guid = Guid.NewGuid();
            // Shared by both builds, so the listeners of the rebuilt object add to the same list.
            var raised = new List<bool>();
            LabPowerBehaviour Build()
            {
                var lab = AddActor<LabPowerBehaviour>("LabPower", guid);
                var onRefresh = new BoolUnityEvent();
                onRefresh.AddListener(raised.Add);
                StandIn.SetField(lab, "onRefresh", onRefresh);
                return lab;
            }
            var lab = Build();
            var manager = Load();

            lab.SwitchPower();
            Assert.True(lab.HasPower);
            // Binding first raises false, then the switch raises true.
            Assert.Equal(new[] { false, true }, raised);
            SaveAndUnload(manager);

            // Cleared so that only what the rebuilt object raises on binding is checked: one true,
            // the saved state.
            raised.Clear();
            lab = Build();
            Load();
            Assert.True(lab.HasPower);
            Assert.Equal(new[] { true }, raised);
        }

        [Fact]
        public void OpenableDoorRaisesItsEventsAndIsAvailableOnlyWhileClosed()
        {
            var door = AddActor<OpenableDoorBehaviour>("Door", Guid.NewGuid());
            var raised = new List<string>();
            // Each event adds its own field name, so the list records which events fired and in
            // what order.
            foreach (var field in new[] { "onBind", "onOpened", "onClosed" })
            {
                var unityEvent = new UnityEvent();
                unityEvent.AddListener(() => raised.Add(field));
                StandIn.SetField(door, field, unityEvent);
            }
            Load();
            Assert.Equal(new[] { "onBind" }, raised);
            Assert.True(door.Available);
            // With no anchor field set, Anchor is the door's own transform; once one is set, that
            // transform is returned instead.
            Assert.Same(door.transform, door.Anchor);

            door.Open();
            Assert.True(door.Opened);
            Assert.False(door.Available);
            door.Close();
            Assert.False(door.Opened);
            Assert.True(door.Available);
            Assert.Equal(new[] { "onBind", "onOpened", "onClosed" }, raised);

            var anchor = new GameObject("Anchor").transform;
            StandIn.SetField(door, "anchor", anchor);
            Assert.Same(anchor, door.Anchor);
        }

        [Fact]
        public async Task TwoPersonLockUnlocksWithItsWorkersAndALoadedOneJumpsOpen()
        {
            var guid = Guid.NewGuid();
            (TwoPersonLockBehaviour, PlayableDirector) Build()
            {
                var twoPersonLock = AddActor<TwoPersonLockBehaviour>("LabDoorLock", guid);
                var director = twoPersonLock.gameObject.AddComponent<PlayableDirector>();
                director.playableAsset = ScriptableObject.CreateInstance<PlayableAsset>();
                director.playableAsset.duration = 4;
                StandIn.SetField(twoPersonLock, "openAnimation", director);
                return (twoPersonLock, director);
            }
            var (twoPersonLock, director) = Build();
            var manager = Load();
            var main = new Worker();
            var helper = new Worker();

            // false marks the main worker and true the helper; removing the helper leaves the main
            // worker in place.
            twoPersonLock.PlayerJoin(main, false);
            twoPersonLock.PlayerJoin(helper, true);
            Assert.Same(main, twoPersonLock.MainWorker);
            Assert.Same(helper, twoPersonLock.HelpWorker);
            twoPersonLock.PlayerExit(helper);
            Assert.Null(twoPersonLock.HelpWorker);
            Assert.Same(main, twoPersonLock.MainWorker);

            twoPersonLock.PlayerJoin(helper, true);
            twoPersonLock.StartUnlock();
            // A failed unlock clears both workers and leaves the director paused, so the second
            // StartUnlock runs with no workers joined.
            twoPersonLock.EndUnlock(false);
            Assert.False(twoPersonLock.Unlocked);
            Assert.False(twoPersonLock.Unlocking);
            Assert.Null(twoPersonLock.MainWorker);
            Assert.Null(twoPersonLock.HelpWorker);
            Assert.Equal(PlayState.Paused, director.state);

            twoPersonLock.StartUnlock();
            // Success plays the director from time 0 and sets the just-unlocked flag, which is
            // expected to read false again after a load.
            twoPersonLock.EndUnlock(true);
            Assert.True(twoPersonLock.Unlocked);
            Assert.True(twoPersonLock.GetJustUnlock());
            Assert.False(twoPersonLock.Available);
            Assert.Equal(PlayState.Playing, director.state);
            Assert.Equal(0, director.time);
            SaveAndUnload(manager);

            (twoPersonLock, director) = Build();
            Load();
            Assert.True(twoPersonLock.Unlocked);
            Assert.False(twoPersonLock.GetJustUnlock());
            Assert.Equal(0, director.time);
            // Right after the load the director is still at 0; after 1.5 seconds of real time it
            // is expected to be playing at its full duration of 4, so a loaded lock skips to the
            // opened end.
            await Task.Delay(1500);
            Assert.Equal(PlayState.Playing, director.state);
            Assert.Equal(4, director.time);

            // Unloading right after the load, before the delay ends, is expected to leave the
            // director paused.
            StandIn.UnloadScene();
            (_, director) = Build();
            Load();
            StandIn.UnloadScene();
            await Task.Delay(1500);
            Assert.Equal(PlayState.Paused, director.state);
        }

        [Fact]
        public void TwoPersonLockCostsComeFromTheNewConfigOrInOrderFromTheOldOne()
        {
            var twoPersonLock = Add<TwoPersonLockBehaviour>("Lock");
            // With no fields set, the lock uses its old-config defaults: a crowbar that costs 1
            // endurance and no count.
            Assert.Equal("Item_Weapon_Melee_Crowbar_T01", twoPersonLock.UnlockNeedItemIdOrGroupId);
            Assert.True(twoPersonLock.WillCostItemEndurance);
            Assert.False(twoPersonLock.WillCostItemCount);
            Assert.Equal(1f, twoPersonLock.UnlockCostItemEndurance);

            StandIn.SetField(twoPersonLock, "unlockTool", new ItemDescription { itemId = "Saw" });
            Assert.Equal("Saw", twoPersonLock.UnlockNeedItemIdOrGroupId);
            // unlockMaterial takes precedence over unlockTool, and a material costs its count,
            // here 2.
            StandIn.SetField(twoPersonLock, "unlockMaterial", new ItemDescription { itemId = "Plank", count = 2 });
            Assert.Equal("Plank", twoPersonLock.UnlockNeedItemIdOrGroupId);
            Assert.True(twoPersonLock.WillCostItemCount);
            Assert.Equal(2, twoPersonLock.UnlockCostItemCount);

            // With both descriptions emptied and toolItemId blank, the item id is empty and no
            // endurance is charged.
            StandIn.SetField(twoPersonLock, "unlockMaterial", new ItemDescription());
            StandIn.SetField(twoPersonLock, "unlockTool", new ItemDescription());
            StandIn.SetField(twoPersonLock, "toolItemId", "");
            Assert.Equal(string.Empty, twoPersonLock.UnlockNeedItemIdOrGroupId);
            Assert.False(twoPersonLock.WillCostItemEndurance);

            var unlockItem = new ItemDescription { itemId = "Key", count = 1, endurance = 3, needType = ItemNeedType.Endurance };
            // useNewConfig switches every value to unlockItem; needType Endurance makes endurance,
            // not count, the cost.
            StandIn.SetField(twoPersonLock, "useNewConfig", true);
            StandIn.SetField(twoPersonLock, "unlockItem", unlockItem);
            Assert.Equal("Key", twoPersonLock.UnlockNeedItemIdOrGroupId);
            Assert.Equal(1, twoPersonLock.UnlockCostItemCount);
            Assert.Equal(3f, twoPersonLock.UnlockCostItemEndurance);
            Assert.True(twoPersonLock.WillCostItemEndurance);
            Assert.False(twoPersonLock.WillCostItemCount);
            // The item is changed after SetField, and the new group id is expected to show, so the
            // lock reads the same ItemDescription instance.
            unlockItem.isGroup = true;
            unlockItem.groupId = "Keys";
            Assert.Equal("Keys", twoPersonLock.UnlockNeedItemIdOrGroupId);
            Assert.True(twoPersonLock.NeedItemIsGroup);
        }

        [Fact]
        public void ArcadeAndSavePointAreAlwaysAvailableInteractTargets()
        {
            var arcade = Add<ArcadeBehaviour>("Arcade");
            arcade.transform.position = new Vector3(1, 0, 2);
            var savePoint = Add<SavePointBehaviour>("SavePoint");
            savePoint.transform.position = new Vector3(3, 0, 4);
            Load();

            Assert.True(arcade.Bound);
            // The arcade is expected to be bound, yet neither target casts to an actor behaviour
            // through TryCast, which also sets its out value to null.
            foreach (var target in new IInteractTarget[] { arcade, savePoint })
            {
                Assert.True(target.Available);
                Assert.Equal(10, target.InteractDistance);
                // The tip is expected at the object's position, compared field by field through
                // Vector3's default struct equality.
                Assert.Equal(((Component)target).transform.position, target.GetOperationTipPosition());
                Assert.False(target.TryCast(out IActorBehaviour cast));
                Assert.Null(cast);
            }
        }
    }
}
