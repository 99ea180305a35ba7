/*
 * Exercises scene behaviours through the calls the engine or the game makes on them: interaction,
 * trigger messages, effect requests and frame updates. Results are read back from animator states,
 * transforms, behaviour-tree variables, a static height and material values. Time passes through
 * StandIn.RunFrames or through real waits, because the coffin and shine checks depend on
 * wall-clock delays. Log collects console output so that the names the behaviours log can be
 * checked.
 */
using System.Threading;
using System.Threading.Tasks;
using BehaviorDesigner.Runtime;
using Undying;
using Undying.Actor;
using UnityEngine;
using UnityEngine.Playables;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Scene behaviours that react to the player, to frames and to effect calls.
    /// </summary>
    public class SceneBehaviourTests : SceneTest
    {
        [Fact]
        public void DrainageMovesTheWaterDownAndEnablesTheDollWhenTheTweenEnds()
        {
            var drainage = Add<DrainageBehaviour>("Drainage");
            var water = new GameObject("Water").transform;
            var doll = new GameObject("Doll").AddComponent<BoxCollider>();
            doll.enabled = false;
            StandIn.SetField(drainage, "water", water);
            StandIn.SetField(drainage, "evilDoll", doll);

            // Interacting makes the drainage unavailable at once and logs its event name.
            drainage.OnInteracted();
            Assert.False(drainage.Available);
            Assert.Contains("HauntedHouseTricks/Drainage", Log.ToString());

            // After 345 frames the water is close to its end height of −0.12 but the doll is still
            // disabled; the doll is enabled only once the tween has finished.
            StandIn.RunFrames(345);
            Assert.False(doll.enabled);
            Assert.InRange(water.localPosition.y, -0.12f, -0.1f);
            StandIn.RunFrames(10);
            Assert.True(doll.enabled);
            Assert.Equal(-0.12f, water.localPosition.y);
        }

        [Fact]
        public async Task CoffinOpensForThePlayerAndClosesFifteenSecondsLater()
        {
            var coffin = Add<CoffinBehaviour>("Coffin");
            var animator = coffin.gameObject.AddComponent<Animator>();
            var bat = new GameObject("Bats").AddComponent<ParticleSystem>();
            StandIn.SetField(coffin, "animator", animator);
            StandIn.SetField(coffin, "bat", bat);

            // A collider without the player tag leaves the coffin shut.
            coffin.gameObject.SendMessage("OnTriggerEnter", new GameObject("Zombie").AddComponent<BoxCollider>());
            Assert.False(animator.GetCurrentAnimatorStateInfo(0).IsName("CoffinOpen"));

            // An entry tagged "player" is what opens the coffin.
            coffin.gameObject.SendMessage("OnTriggerEnter", new GameObject("Player") { tag = "player" }.AddComponent<BoxCollider>());
            Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("CoffinOpen"));
            Assert.Contains("VampireCoffin", Log.ToString());
            // This second coffin is opened and then has its behaviour destroyed. Its animator
            // lives on another object, and it stays open later, so the delayed close does not run
            // once the behaviour is gone.
            var destroyed = Add<CoffinBehaviour>("DestroyedCoffin");
            var destroyedAnimator = new GameObject("Lid").AddComponent<Animator>();
            StandIn.SetField(destroyed, "animator", destroyedAnimator);
            destroyed.OpenCoffin();
            Object.DestroyImmediate(destroyed);
            // At 14 s the first coffin is still open, and by 15.5 s it has closed, which matches a
            // close about 15 s after opening.
            await Task.Delay(14000);
            Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("CoffinOpen"));
            await Task.Delay(1500);
            Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("CoffinClose"));
            Assert.True(destroyedAnimator.GetCurrentAnimatorStateInfo(0).IsName("CoffinOpen"));

            // ShowBatVFX plays the assigned bat particle system.
            coffin.ShowBatVFX();
            Assert.True(bat.isPlaying);
        }

        [Fact]
        public void BlockedDoorOpensForThePlayerOnlyOnce()
        {
            var door = Add<BlockedDoorBehaviour>("BlockedDoor");
            var animator = door.gameObject.AddComponent<Animator>();
            StandIn.SetField(door, "animator", animator);
            var player = new GameObject("Player") { tag = "player" }.AddComponent<BoxCollider>();

            door.gameObject.SendMessage("OnTriggerEnter", new GameObject("Zombie").AddComponent<BoxCollider>());
            Assert.False(animator.GetCurrentAnimatorStateInfo(0).IsName("BlockedDoorOpen"));

            door.gameObject.SendMessage("OnTriggerEnter", player);
            Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("BlockedDoorOpen"));
            Assert.Contains("StoneFriction", Log.ToString());

            // Resetting the animator to Idle shows that a second player entry does not open the
            // door again.
            animator.Play("Idle", 0, 0f);
            door.gameObject.SendMessage("OnTriggerEnter", player);
            Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
        }

        [Fact]
        public void InteractEffectsPlayAndStopTheirPairsAndSkipAnUnassignedHalf()
        {
            var effects = Add<InteractEffectCtrl>("Effects");
            ParticleSystem Particle(string field)
            {
                var particle = new GameObject(field).AddComponent<ParticleSystem>();
                StandIn.SetField(effects, field, particle);
                return particle;
            }
            PlayableDirector Director(string field)
            {
                var director = new GameObject(field).AddComponent<PlayableDirector>();
                StandIn.SetField(effects, field, director);
                return director;
            }
            var loopParticle = Particle("particle_loop");
            var loopDirector = Director("director_loop");
            var particle1 = Particle("particle_type1");
            var director2 = Director("director_type2");
            var hitParticle = Particle("particle_hit");
            var hitDirector = Director("director_hit");

            // Loop start plays both the loop particle and the loop director. Loop end stops the
            // particle and leaves the director paused.
            effects.PlayInteractEffect(InteractEffectType.Loop_Start);
            Assert.True(loopParticle.isPlaying);
            Assert.Equal(PlayState.Playing, loopDirector.state);
            effects.PlayInteractEffect(InteractEffectType.Loop_End);
            Assert.False(loopParticle.isPlaying);
            Assert.Equal(PlayState.Paused, loopDirector.state);

            // Each single type has only one half assigned, a particle for type 1 and a director
            // for type 2. The unassigned half is skipped without stopping the assigned one from
            // playing.
            effects.PlayInteractEffect(InteractEffectType.SingleType1);
            effects.PlayInteractEffect(InteractEffectType.SingleType2);
            // OnHit has both halves assigned, and both play.
            effects.PlayInteractEffect(InteractEffectType.OnHit);
            Assert.True(particle1.isPlaying);
            Assert.Equal(PlayState.Playing, director2.state);
            Assert.True(hitParticle.isPlaying);
            Assert.Equal(PlayState.Playing, hitDirector.state);
        }

        /// <summary>
        /// Moves its transform in Update, as an animation or a parent would.
        /// </summary>
        class Mover : MonoBehaviour
        {
            /// <summary>
            /// Writes a different pose every frame, so the lock has to restore the start pose after
            /// this runs.
            /// </summary>
            void Update()
            {
                transform.position = new Vector3(5, 5, 5);
                transform.rotation = Quaternion.Euler(0, 90, 0);
                transform.localScale = new Vector3(2, 2, 2);
            }
        }

        [Fact]
        public void PinnedTransformKeepsItsStartPose()
        {
            var go = new GameObject("Mark");
            go.transform.position = new Vector3(1, 2, 3);
            go.transform.rotation = Quaternion.Euler(0, 45, 0);
            go.AddComponent<LockMarkTransform>();
            go.AddComponent<Mover>();

            // Two frames let Mover and the lock both run. The start pose wins, and the scale stays
            // at one despite Mover setting it to 2.
            StandIn.RunFrames(2);

            Assert.Equal(new Vector3(1, 2, 3), go.transform.position);
            Assert.Equal(Quaternion.Euler(0, 45, 0), go.transform.rotation);
            Assert.Equal(new Vector3(1, 1, 1), go.transform.localScale);
        }

        [Fact]
        public void StorageSpotHandsItsContentToTheTreeOnlyWhenSet()
        {
            var spot = Add<StorageSpotAuthoring>("Spot");
            // There are three spots: one with a tree and content, one with a tree but no content,
            // and one with content but no tree, which must not fail.
            var tree = spot.gameObject.AddComponent<BehaviorTree>();
            var crate = new GameObject("Crate");
            StandIn.SetField(spot, "contentObj", crate);
            var emptyTree = Add<StorageSpotAuthoring>("EmptySpot").gameObject.AddComponent<BehaviorTree>();
            var treeDefault = new GameObject("Default");
            emptyTree.SetVariableValue("ContentObj", treeDefault);
            StandIn.SetField(Add<StorageSpotAuthoring>("SpotWithoutTree"), "contentObj", crate);

            StandIn.RunFrames(1);

            Assert.Same(crate, tree.GetVariable("ContentObj").GetValue());
            // Unset content leaves the tree's own value in place instead of overwriting it.
            Assert.Same(treeDefault, emptyTree.GetVariable("ContentObj").GetValue());
        }

        [Fact]
        public void WaterPlaneGivesItsHeightAfterFixedUpdate()
        {
            var plane = Add<WaterPlane>("Water");
            plane.transform.position = new Vector3(0, 1.5f, 0);

            // WaterPlaneY is static and is taken from the plane's height during the frame's fixed
            // update.
            StandIn.RunFrames(1);

            Assert.Equal(1.5f, WaterPlane.WaterPlaneY);
        }

        [Fact]
        public void ShineStartsAfterTheWaitAndEndsAfterAboutTwoSecondsOrWhenTurnedOff()
        {
            // The controller writes to this property ID on the materials.
            var flag = Shader.PropertyToID("Vector1_200B34A3");
            (ShinyController, Material[]) Shiny(string name, int materialCount)
            {
                var shiny = Add<ShinyController>(name);
                var renderer = shiny.gameObject.AddComponent<MeshRenderer>();
                renderer.materials = new Material[materialCount];
                for (var i = 0; i < materialCount; i++)
                {
                    renderer.materials[i] = new Material(Shader.Find("Lit"));
                }
                shiny.TargetMeshRenderer = renderer;
                // Each controller starts enabled, with its own renderer and fresh materials.
                shiny.ShinyEnable = true;
                return (shiny, renderer.materials);
            }
            var (_, shining) = Shiny("Shining", 2);
            var (turnedOffShiny, turnedOff) = Shiny("TurnedOff", 2);
            var (_, single) = Shiny("Single", 1);

            StandIn.RunFrames(1);
            // Sleeping 3.2 s lets real time pass the controller's initial wait before the next
            // frame checks the flag.
            Thread.Sleep(3200);
            StandIn.RunFrames(1);
            Assert.Equal(1, shining[1].GetFloat(flag));
            Assert.Equal(1, turnedOff[1].GetFloat(flag));
            // Two-material renderers get the flag on index 1, while the single-material renderer
            // keeps 0 on its only material.
            Assert.Equal(0, single[0].GetFloat(flag));

            // Turning shine off clears the flag on the next frame and leaves the other controllers
            // shining.
            turnedOffShiny.ShinyEnable = false;
            StandIn.RunFrames(1);
            Assert.Equal(0, turnedOff[1].GetFloat(flag));
            Assert.Equal(1, shining[1].GetFloat(flag));

            // Another 2.1 s ends the shine, so both materials read 0.
            Thread.Sleep(2100);
            StandIn.RunFrames(1);
            Assert.Equal(0, shining[1].GetFloat(flag));
            Assert.Equal(0, shining[0].GetFloat(flag));
        }
    }
}
