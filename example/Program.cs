/*
 * Builds a small scene in code, advances it frame by frame, and calls the methods that players'
 * interactions would call on a power switch, a lab, a door, a two-person lock, a drainage, a
 * coffin and a plant plot, printing each result. It then saves the actor records, unloads the
 * scene, builds it again with the same GUIDs and prints the reloaded state. Each Build replaces
 * the static fields, so every read after the second Build sees the new objects.
 */
using System;
using System.Threading;
using Undying;
using Undying.Actor;
using Undying.Interaction;
using Undying.Item;
using UnityAtoms.BaseAtoms;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;

/// <summary>
/// Plays the engine's part: builds one scene in code, runs its frames, makes the calls the players'
/// interactions make and prints what each changes; then saves, reloads the scene and prints what came back.
/// </summary>
static class Program
{
    /// <summary>
    /// A player who works on the lock.
    /// </summary>
    class Player : IWorker
    {
    }

    static ActorManager _actors;
    static DeviceSwitchBehaviour _switch;
    static LabPowerBehaviour _lab;
    static OpenableDoorBehaviour _door;
    static TwoPersonLockBehaviour _lock;
    static PlayableDirector _lockAnimation;
    static DrainageBehaviour _drainage;
    static Transform _water;
    static BoxCollider _doll;
    static CoffinBehaviour _coffin;
    static Animator _coffinAnimator;
    static PlantPlatformBehaviour _plot;
    static InteractTargetIcon _plotIcon;
    static PlantProgressBar _plotBar;

    static void Main()
    {
        Build();
        // The first frame runs every Start, including ActorManager's, which binds the actors; an
        // Actors.json left by an earlier run is read here as well.
        StandIn.RunFrames(1);
        _switch.Toggle();
        Console.WriteLine("Switch toggled: power on = " + _switch.IsOn);
        _lab.SwitchPower();
        _door.Open();

        _lock.PlayerJoin(new Player(), false);
        _lock.PlayerJoin(new Player(), true);
        _lock.StartUnlock();
        // Fifty frames of 0.02 s give the lock one second of game time between StartUnlock and
        // EndUnlock.
        StandIn.RunFrames(50);
        _lock.EndUnlock(true);
        Console.WriteLine("Lock: unlocked = " + _lock.Unlocked + ", just unlocked = " + _lock.GetJustUnlock() + ", animation " + _lockAnimation.state);

        _drainage.OnInteracted();
        // 360 frames at 0.02 s let 7.2 s of game time pass before the water and the doll are read.
        StandIn.RunFrames(360);
        Console.WriteLine("Drainage: water at y = " + _water.localPosition.y + ", doll collider enabled = " + _doll.enabled);

        // The trigger message gets a collider on a new object tagged "player", as a physics
        // contact would deliver it.
        _coffin.gameObject.SendMessage("OnTriggerEnter", new GameObject("Player") { tag = "player" }.AddComponent<BoxCollider>());
        Console.WriteLine("Coffin: open = " + _coffinAnimator.GetCurrentAnimatorStateInfo(0).IsName("CoffinOpen"));

        Console.WriteLine("Plot: icon " + _plotIcon.IconName);
        // The plot was built with needReclaim set, so it only becomes plantable after the reclaim
        // finishes.
        _plot.PlayerStartReclaim(new Player());
        _plot.PlayerReclaimFinish();
        StandIn.RunFrames(1);
        Console.WriteLine("Plot reclaimed: icon " + _plotIcon.IconName);
        _plot.PlayerStartPlant(new Player());
        // "Pumpkin" matches the one PlantData added in Build, and two seeds double its crop.
        _plot.PlayerPlantFinish("Pumpkin", 2);
        _plot.AddWater(5);
        // With growSeconds 2, each 0.02 s frame adds 0.01 progress and uses 0.1 water, so 5 water
        // lasts about 50 frames: growth stops near 0.50 and the plot lacks water for the rest of
        // the 60.
        StandIn.RunFrames(60);
        Console.WriteLine("Plot planted: grown " + _plot.GrowProgress.ToString("0.00") + ", lacks water = " + _plot.LackWater
                          + ", bar shows watering = " + _plotBar.UseSecondTexture);
        _plot.AddWater(10);
        // Ten more water fills the plot to its limit of 10; the remaining half takes about 50
        // frames and 5 water, after which the crop is 1 × 2 seeds = 2 of Item_Food_Pumpkin.
        StandIn.RunFrames(60);
        Console.WriteLine("Plot watered: harvestable = " + _plot.Harvestable + ", crop " + _plot.CropItems[0].count + " x " + _plot.CropItems[0].itemId);

        // Save writes the records bound on the first frame; UnloadScene then destroys every
        // object, and the second Build plus one frame lets a new ActorManager read them back.
        _actors.Save();
        StandIn.UnloadScene();
        Build();
        StandIn.RunFrames(1);
        Thread.Sleep(1200);
        Console.WriteLine("Reloaded: power on = " + _switch.IsOn + ", lab power = " + _lab.HasPower + ", door open = " + _door.Opened
                          + ", lock animation at " + _lockAnimation.time + " s of " + _lockAnimation.playableAsset.duration);
    }

    /// <summary>
    /// The scene, as its scene file would build it.
    /// </summary>
    static void Build()
    {
        _actors = new GameObject("ActorManager").AddComponent<ActorManager>();
        var source = Actor<LevelPowerSourceBehaviour>("PowerSource", "0b6a9a3e-5f1c-4d3b-8e2a-7c9d1f4e6a01");
        _switch = new GameObject("Switch").AddComponent<DeviceSwitchBehaviour>();
        StandIn.SetField(source, "toggle", _switch);
        StandIn.SetField(_switch, "powerSource", source);

        _lab = Actor<LabPowerBehaviour>("LabPower", "1c7b0b4f-6a2d-4e4c-9f3b-8d0e2a5f7b02");
        var onRefresh = new BoolUnityEvent();
        onRefresh.AddListener(hasPower => Console.WriteLine("Lab power refreshed: " + hasPower));
        StandIn.SetField(_lab, "onRefresh", onRefresh);

        _door = Actor<OpenableDoorBehaviour>("LabDoor", "2d8c1c50-7b3e-4f5d-a04c-9e1f3b6a8c03");
        var onOpened = new UnityEvent();
        onOpened.AddListener(() => Console.WriteLine("Door opened"));
        StandIn.SetField(_door, "onOpened", onOpened);

        _lock = Actor<TwoPersonLockBehaviour>("BarnDoorLock", "3e9d2d61-8c4f-405e-b15d-0f2a4c7b9d04");
        _lockAnimation = _lock.gameObject.AddComponent<PlayableDirector>();
        _lockAnimation.playableAsset = ScriptableObject.CreateInstance<PlayableAsset>();
        // The lock's director gets an asset three seconds long, and the final line prints the
        // director's time against it.
        _lockAnimation.playableAsset.duration = 3;
        StandIn.SetField(_lock, "openAnimation", _lockAnimation);

        _drainage = Actor<DrainageBehaviour>("Drainage", "6f0c2a51-0d1e-4b55-9a7e-2b1c0e6d4a05");
        _water = new GameObject("Water").transform;
        _doll = new GameObject("EvilDoll").AddComponent<BoxCollider>();
        // The doll's collider starts disabled, so the print after drainage shows whether that
        // changed.
        _doll.enabled = false;
        StandIn.SetField(_drainage, "water", _water);
        StandIn.SetField(_drainage, "evilDoll", _doll);

        _coffin = new GameObject("Coffin").AddComponent<CoffinBehaviour>();
        _coffinAnimator = _coffin.gameObject.AddComponent<Animator>();
        StandIn.SetField(_coffin, "animator", _coffinAnimator);

        _plot = new GameObject("PlantPlatform").AddComponent<PlantPlatformBehaviour>();
        _plotIcon = _plot.gameObject.AddComponent<InteractTargetIcon>();
        _plotBar = new GameObject("ProgressBar").AddComponent<PlantProgressBar>();
        var progressIcon = _plot.gameObject.AddComponent<PlantPlatformProgressIcon>();
        StandIn.SetField(progressIcon, "progressBar", _plotBar);
        StandIn.SetField(progressIcon, "reclaimIconName", "Icon_Reclaim");
        StandIn.SetField(progressIcon, "plantIconName", "Icon_Plant");
        StandIn.SetField(_plot, "needReclaim", true);
        StandIn.SetField(_plot, "needWaterCount", 10f);
        // PlantDatas returns the serialized list itself, so this entry becomes one of the plot's
        // plant options.
        _plot.PlantDatas.Add(new PlantData { plantId = "Pumpkin", growSeconds = 2, crop = new ItemInfo { itemId = "Item_Food_Pumpkin", count = 1 } });
    }

    /// <summary>
    /// Adds the behaviour to a new named object and writes a fixed 16-byte GUID into the
    /// GuidComponent found on that object, so the actor keeps one id across both Builds.
    /// </summary>
    static T Actor<T>(string name, string guid) where T : Component
    {
        var actor = new GameObject(name).AddComponent<T>();
        StandIn.SetField(actor.GetComponent<GuidComponent>(), "serializedGuid", new Guid(guid).ToByteArray());
        return actor;
    }
}
