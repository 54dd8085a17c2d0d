/*
 * Plays a skill's effect, bullets, screen effect, camera shake and camera path on fighters shown
 * through the entity manager, then runs the opening movie and boss move scripts. ShowFighter shows
 * a CharacterInBattle and gives it the two mount point children that effect strings name after the
 * "|". The first test builds the camera rig by hand (a BattleCamera with a Camera child, CameraPos
 * data and a selfBar under the UI root) and steps the engine with Engine.Frame or
 * TestGame.RunUntil between each stage.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Zalvevex.RPG.GameClient;
using Zalvevex.RPG.GameClient.Behavior;
using EventId = Zalvevex.RPG.GameClient.EventId;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

namespace GameClient.Tests
{
    /// <summary>
    /// A skill's effects, bullets and camera work, and the scene scripts beside them, on the plain
    /// stand-ins of what only renders.
    /// </summary>
    public class BattleEffectTests
    {
        /// <summary>
        /// A new BattleHero is both the data table and the skill source; the fighter's logic is
        /// read back by the same id given to ShowEntity.
        /// </summary>
        private static CharacterInBattle ShowFighter(int id, string group, Vector3 position)
        {
            BattleHero hero = new BattleHero();
            GameEntry.Entity.ShowEntity<CharacterInBattle>(id, "Assets/Main/Prefabs/Characters/Fighter.prefab", group,
                new ShowBattleCharacterData { Id = id, Position = position, dataTabel = hero, Skills = hero.Skills });
            CharacterInBattle fighter = (CharacterInBattle)GameEntry.Entity.GetEntity(id).Logic;
            // The effect strings place their objects under these children, e.g.
            // "Skill_Cast|attack_eff_cast" adds one child to attack_eff_cast.
            foreach (string point in new[] { "attack_eff_cast", "attack_eff_hit" })
            {
                GameObject child = new GameObject(point);
                child.transform.SetParent(fighter.transform, false);
            }

            return fighter;
        }

        [Fact]
        public void ASkillsEffectBulletAndCameraPathPlay()
        {
            using (TestGame game = new TestGame())
            {
                GameObject camera = new GameObject("BattleCamera");
                GameObject lens = new GameObject("Camera");
                lens.transform.SetParent(camera.transform, false);
                lens.AddComponent<Camera>().fieldOfView = 45f;
                RadialController radial = lens.AddComponent<RadialController>();
                CameraController controller = camera.AddComponent<CameraController>();
                GameObject cameraPos = new GameObject("CameraPos");
                cameraPos.transform.position = new Vector3(0f, 8f, -10f);
                // CameraPos at (0, 8, -10) is the place the camera core must be back at once the
                // path has played.
                controller.SetData(cameraPos.AddComponent<CameraControllerData>());
                // selfBar is expected hidden while the camera path plays and shown again when it
                // ends.
                GameObject selfBar = new GameObject("selfBar");
                selfBar.transform.SetParent(GameEntry.UI.InstanceRoot);

                CharacterInBattle caster = ShowFighter(1, "Friend", Vector3.zero);
                CharacterInBattle target = ShowFighter(11, "Enemy", new Vector3(1f, 0f, 0f));
                CharacterInBattle other = ShowFighter(12, "Enemy", new Vector3(-1f, 0f, 0f));
                BattleEffect effect = caster.gameObject.AddComponent<BattleEffect>();
                effect.MyDuration = 1;
                effect.HitEffectAssetsAndPoint = "Hit_Spark|attack_eff_hit";
                Engine.Frame(0f);
                effect.Target.Add(target);
                effect.Target.Add(other);
                List<int> bullets = new List<int>();
                // Counts each call for the next bullet; the bullets below must cause exactly one.
                GameEntry.Event.Subscribe(EventId.StartFireBullet, (s, e) => bullets.Add(e.Id));

                // The caster's own effect follows its mount point and goes when its time is up.
                effect.PlayEffect("Skill_Cast|attack_eff_cast");
                Engine.Frame(0f);
                Transform castPoint = caster.transform.Find("attack_eff_cast");
                Assert.Equal(1, castPoint.childCount);
                // The cast effect's child goes once its MyDuration of 1 has run out.
                TestGame.RunUntil(() => castPoint.childCount == 0);

                // A bullet flies to each target's hit point; once they are there, each target is
                // hurt and shows the hit effect, once, and the next bullet is called for once.
                effect.FireBullet("Bullet_Arrow|attack_eff_cast");
                TestGame.RunUntil(() => bullets.Count > 0);
                Assert.True(target.IsPlaying("hurt"));
                Assert.True(other.IsPlaying("hurt"));
                // One more frame lets the hit effect appear at the target's position, (1, 0, 0).
                Engine.Frame(0f);
                Assert.Equal(new Vector3(1f, 0f, 0f), GameObject.Find("Hit_Spark").transform.position);
                Assert.Single(bullets);
                // Two Effect objects, one for each of the two targets.
                Assert.Equal(2, Object.FindObjectsOfType<Effect>().Length);

                effect.AddScreenEffect();
                Assert.True(radial.dirct && radial.m_switch);
                // The shake must move the lens off zero and bring it back to exactly zero.
                effect.ShakeCamera("0.1_1,0,0_30_45");
                TestGame.RunUntil(() => lens.transform.localPosition != Vector3.zero);
                TestGame.RunUntil(() => lens.transform.localPosition == Vector3.zero);

                // The camera path moves the camera's core and puts it back when it has played.
                effect.PlayCameraPath("Skill_99102");
                Assert.False(selfBar.activeSelf);
                TestGame.RunUntil(() => selfBar.activeSelf);
                Assert.Null(GameObject.Find("CameraPath_Skill_99102"));
                // The core position, field of view and rotate input are all back as they were set
                // up.
                Assert.Equal(new Vector3(0f, 8f, -10f), controller.coreTransform.position);
                Assert.Equal(45f, controller.targetCamera.fieldOfView);
                Assert.True(controller.rotateInputEnable);

                // The rig isn't an entity, so it is destroyed here by hand.
                Object.DestroyImmediate(camera);
                Object.DestroyImmediate(cameraPos);
            }
        }

        [Fact]
        public void TheOpeningMovieAndTheBossWalkRunOnTheirStandIns()
        {
            using (new TestGame())
            {
                GameObject cg = new GameObject("CG");
                // The object is inactive while CGManager is added, so the component's Awake waits
                // until CGCamera has been set and the object is activated.
                cg.SetActive(false);
                GameObject cgCamera = new GameObject("CGCamera");
                cg.AddComponent<CGManager>().CGCamera = cgCamera;
                cg.SetActive(true);

                GameObject boss = new GameObject("Boss");
                boss.AddComponent<SphereCollider>();
                boss.AddComponent<BossMove>().m_TargetPos = new Vector3(0f, 0f, 10f);
                // BossMove turns itself off when it is done; by then the boss stands on its
                // target, its collider is off and the movie camera is inactive.
                TestGame.RunUntil(() => !boss.GetComponent<BossMove>().enabled);

                Assert.False(cgCamera.activeSelf);
                Assert.Equal(new Vector3(0f, 0f, 10f), boss.transform.position);
                Assert.False(boss.GetComponent<SphereCollider>().enabled);
                Object.DestroyImmediate(cg);
                Object.DestroyImmediate(cgCamera);
                Object.DestroyImmediate(boss);
            }
        }
    }
}
