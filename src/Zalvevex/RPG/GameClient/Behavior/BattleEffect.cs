/*
 * Spawns a battle character's skill visuals through the framework's entity and event systems:
 * effects on the caster or its targets, one bullet per target, radial screen effects, camera
 * shakes and camera-path sequences. Start subscribes three handlers. PlayEffect records the
 * spawned id so onShowEntitySuccess can parent that effect to the caster's node. FireBullet sets
 * bulletCount to the target count; onBulletReach counts down the caster's bullets and hurts the
 * targets on the last one, and onBulletEffectReach then plays HitEffectAssetsAndPoint on each
 * target. MyEffectAssets, pointName, effectPoint and castEffectId are overwritten by every spawn
 * call, so they hold only the latest call's values.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using GameFramework;
using GameFramework.Event;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient.Behavior
{
    /// <summary>
    /// 战斗特效类，目标方式可以为：寻路命中目标，动画命中。动画执行
    /// </summary>
    public class BattleEffect : MonoBehaviour
    {
        //技能自身特效ID
        private int castEffectId;
        //自身挂载点
        private Transform effectPoint;

        //技能特效持续时间
        public int MyDuration;

        /// <summary>
        /// Duration given only to the effects PlayTargetEffect spawns on targets; PlayEffect and
        /// PlayHitEffect use MyDuration instead.
        /// </summary>
        public float TarDuration;
        //技能自身特效 
        private string MyEffectAssets;

        /// <summary>
        /// Read by onBulletEffectReach for every target's hit effect; PlayHitEffect spawns nothing
        /// unless it splits into exactly two parts.
        /// </summary>
        public string HitEffectAssetsAndPoint;
        /// <summary>
        /// Start overwrites any value set beforehand, and every spawn loads path + name +
        /// ".prefab", e.g. name "fire" gives "Assets/Main/Prefabs/Effect/fire.prefab".
        /// </summary>
        public string path;
        //命中位置节点位置
        private string pointName;

        /// <summary>
        /// Start replaces this with a new empty list, and the target, bullet and hit methods act on
        /// whatever it holds when they are called.
        /// </summary>
        public List<CharacterInBattle> Target;

        /// <summary>
        /// The CharacterInBattle on this same GameObject; it is fetched in Start and fetched again
        /// in Update for as long as it is null.
        /// </summary>
        private CharacterInBattle Entity;

        /// <summary>
        /// Mount node and entity id of the latest PlayEffect spawn; onShowEntitySuccess parents
        /// only that entity, and an id of -1 means nothing is waiting to be parented.
        /// </summary>
        private Transform _selfEffectPoint;
        private int _selfEffectID;

        /// <summary>
        /// Captured by PlayCameraPath and written back to the camera when the path animation
        /// finishes; it holds only the most recent capture.
        /// </summary>
        private float oriFieldOfView;

        // Bullets of the latest FireBullet still in flight; their hits are dealt once the last
        // one arrives.
        private int bulletCount;

        // Use this for initialization
        void Start()
        {
            // A duration of zero counts as unset and becomes 10.
            if (MyDuration == 0)
            {
                MyDuration = 10;
            }
            path = "Assets/Main/Prefabs/Effect/";
            //得到技能释放者
            Entity = gameObject.GetComponent<CharacterInBattle>();
            //目标列表初始化
            Target = new List<CharacterInBattle>();
            // These handlers are attached in Start, so events raised before Start has run are not
            // seen by this component.
            GameEntry.Event.Subscribe(EventId.BulletReach, onBulletReach);
            GameEntry.Event.Subscribe(EventId.BulletEffectReach, onBulletEffectReach);
            // This subscription is not limited to entities this component shows, so
            // onShowEntitySuccess compares ids before it acts.
            GameEntry.Event.Subscribe(UnityGameFramework.Runtime.EventId.ShowEntitySuccess, onShowEntitySuccess);

        }



        /// <summary>
        /// 播放自身特效
        /// </summary>
        /// <param name="MyEffectAssetsAndPoint">特效名|挂载点</param>
        public void PlayEffect(string MyEffectAssetsAndPoint)
        {
            // Resetting first means a call with an empty effect name, or one whose node is
            // missing, leaves nothing from an earlier call to be parented.
            _selfEffectPoint = null;
            _selfEffectID = -1;
            // The argument must contain a '|', because args[1] is read without a length check; any
            // parts after the second are ignored.
            string[] args = MyEffectAssetsAndPoint.Split('|');
            //得到自身技能路径
            MyEffectAssets = args[0];
            //挂载点名称
            pointName = args[1];


            if (MyEffectAssets != null && !MyEffectAssets.Equals(string.Empty))
            {

                ShowEffectData showEffectData = new ShowEffectData();
                showEffectData.Id = EntityIdManager.GetEffectEntityId();
                castEffectId = showEffectData.Id;
                // Transform.Find looks up a child by name or path; when it returns null the effect
                // is placed at the caster's position, and it is never parented because
                // _selfEffectPoint stays null.
                effectPoint = transform.Find(pointName);
                _selfEffectPoint = effectPoint;

                if (effectPoint == null)
                {
                    showEffectData.Point = null;
                    showEffectData.Position = transform.position;
                }
                else
                {
                    showEffectData.Point = effectPoint;
                    showEffectData.Position = effectPoint.position;
                }
                //判断是否是玩家所控制的角色
                if (Entity != null && Entity.EntityId > 10)
                {
                    showEffectData.Rotation = new Vector3(0, 180, 0);
                }
                else
                {
                    showEffectData.Rotation = new Vector3(0, 0, 0);
                }
                showEffectData.Duration = MyDuration;
                _selfEffectID = showEffectData.Id;

                // The id was recorded before this request, so the success event can be matched to
                // it whenever that event arrives.
                GameEntry.Entity.ShowEntity<Effect>(showEffectData.Id, path + MyEffectAssets + ".prefab", "Default", showEffectData);
            }
        }

        public void onShowEntitySuccess(object sender, GameFrameworkEventArgs e)
        {
            ShowEntitySuccessEventArgs ne = e as ShowEntitySuccessEventArgs;
            // Only the latest PlayEffect spawn with a found node is parented; if a newer
            // PlayEffect call replaces _selfEffectID first, a late success for the older effect is
            // ignored.
            if (_selfEffectID != -1 && _selfEffectID == ne.Entity.Id && _selfEffectPoint != null)
            {
                GameEntry.Entity.GetEntity(ne.Entity.Id).transform.SetParent(_selfEffectPoint);
            }
        }

        /// <summary>
        /// 播放目标受伤特效
        /// </summary>
        /// <param name="MyEffectAssetsAndPoint">特效名|挂载点</param>
        public void PlayTargetEffect(string MyEffectAssetsAndPoint)
        {

            //得到技能特効路径
            string[] args = MyEffectAssetsAndPoint.Split('|');
            MyEffectAssets = args[0];
            //命中位置节点位置
            pointName = args[1];
            if (MyEffectAssets != null && !MyEffectAssets.Equals(string.Empty))
            {
                // Each target gets its own effect and fresh id, so afterwards castEffectId holds
                // the id of the last target's effect.
                for (int i = 0, count = Target.Count; i < count; i++)
                {
                    ShowEffectData showEffectData = new ShowEffectData();
                    showEffectData.Id = EntityIdManager.GetEffectEntityId();
                    castEffectId = showEffectData.Id;//特效id
                    effectPoint = Target[i].transform.Find(pointName);
                    if (effectPoint == null)
                    {
                        showEffectData.Point = null;
                        // If the target lacks the named node, the effect spawns at the target's
                        // position.
                        showEffectData.Position = Target[i].transform.position;
                    }
                    else
                    {
                        showEffectData.Point = effectPoint;
                        showEffectData.Position = effectPoint.position;
                    }
                    // Uses the same rotation rule as PlayEffect, keyed on the caster's EntityId
                    // rather than the target's.
                    if (Entity.EntityId > 10)
                    {
                        showEffectData.Rotation = new Vector3(0, 180, 0);
                    }
                    else
                    {
                        showEffectData.Rotation = new Vector3(0, 0, 0);
                    }
                    showEffectData.Duration = TarDuration;
                    GameEntry.Entity.ShowEntity<Effect>(showEffectData.Id, path + MyEffectAssets + ".prefab", "Default", showEffectData);
                }
            }
            // Fired after the loop even when the effect name is empty, so the sequence goes on
            // whether or not anything was spawned.
            GameEntry.Event.Fire(EventId.StartFireBullet, new CommonEventArgs((int)EventId.StartFireBullet, 0));


        }

        public void PlayBuffEffect()
        {
            // Only raises the event, with 0 as its data.
            GameEntry.Event.Fire(EventId.PlayBuffEffect, new CommonEventArgs((int)EventId.PlayBuffEffect, 0));
        }

        public void AddScreenEffect()
        {
            Camera mainCamera = Camera.main;
            RadialController controller = mainCamera.gameObject.GetComponent<RadialController>();
            // Add sets dirct to true and Remove sets it to false, and both set m_switch to true;
            // the main camera must carry a RadialController.
            controller.dirct = true;
            controller.m_switch = true;
        }

        public void RemoveScreenEffect()
        {
            Camera mainCamera = Camera.main;
            RadialController controller = mainCamera.gameObject.GetComponent<RadialController>();
            controller.dirct = false;
            controller.m_switch = true;
        }

        public void PlayHitEffect(GameObject target, string MyEffectAssetsAndPoint)
        {
            string[] args = MyEffectAssetsAndPoint.Split('|');
            // Stricter than the other parsers here: any count of parts other than two, including a
            // missing '|', returns without spawning.
            if (args.Length != 2) return;
            MyEffectAssets = args[0];//特效路径
            pointName = args[1];//特效节点名
            if (MyEffectAssets != null && !MyEffectAssets.Equals(string.Empty))
            {
                ShowEffectData showEffectData = new ShowEffectData();
                showEffectData.Id = EntityIdManager.GetEffectEntityId();
                castEffectId = showEffectData.Id;//特效id
                // The node is looked up on the given target, and the fallback position is the
                // target's. No rotation is set, and the duration comes from MyDuration rather than
                // TarDuration.
                effectPoint = target.transform.Find(pointName);
                if (effectPoint == null)
                {
                    showEffectData.Point = null;
                    showEffectData.Position = target.transform.position;
                }
                else
                {
                    showEffectData.Point = effectPoint;
                    showEffectData.Position = effectPoint.position;
                }

                showEffectData.Duration = MyDuration;

                GameEntry.Entity.ShowEntity<Effect>(showEffectData.Id, path + MyEffectAssets + ".prefab", "Default", showEffectData);

            }
        }

        public void FireBullet(string MyEffectAssetsAndPoint)
        {
            string[] args = MyEffectAssetsAndPoint.Split('|');
            MyEffectAssets = args[0];//特效路径
            pointName = args[1];//特效节点名
            // Calling FireBullet again before every bullet lands resets this count. With three
            // targets it falls 3, 2, 1, 0 as matching bullets arrive, and the targets are hurt on
            // the third arrival.
            bulletCount = Target.Count;
            for (int i = 0, count = Target.Count; i < count; i++)
            {
                // One bullet is spawned per target, all tagged with the caster's EntityId.
                // onBulletReach matches on that id and counts them down.
                ShowBulletData showBulletData = new ShowBulletData();
                showBulletData.Id = EntityIdManager.GetBulletEntityId();
                // Every bullet uses the fixed speed 5.
                showBulletData.Speed = 5;
                showBulletData.EntityId = Entity.EntityId;
                // Bullets start at the named node on the caster, or else at the "attack_eff_cast"
                // child, which must then exist.
                effectPoint = transform.Find(pointName);
                if (effectPoint == null)
                    showBulletData.SourcePosition = transform.Find("attack_eff_cast").position;
                else
                    showBulletData.SourcePosition = effectPoint.position;
                // Targets with EntityId 7 or 17 are aimed at their root position; every other
                // target must have an "attack_eff_hit" child. onBulletReach skips the hurt
                // reaction for these same two ids.
                if (Target[i].EntityId != 7 && Target[i].EntityId != 17)
                    showBulletData.TargetPosition = Target[i].transform.Find("attack_eff_hit").position;
                else
                {
                    if (Target[i] != null)
                        showBulletData.TargetPosition = Target[i].transform.position;
                }

                GameEntry.Entity.ShowEntity<Bullet>(showBulletData.Id, path + MyEffectAssets + ".prefab", "Default", showBulletData);
            }
        }

        public void ShakeCamera(string args)
        {
            float time = 0.3f;
            float strength = 0.5f;
            Vector3 dir = Vector3.one;
            int vibrato = 20;
            float randomness = 90;
            // The format is time_strength_vibrato_randomness, or time_x,y,z_vibrato_randomness for
            // a direction; e.g. "0.5_1,0,0_30" gives time 0.5, direction (1,0,0), vibrato 30 and
            // the default randomness 90.
            string[] split = args.Split('_');
            bool isDir = false;
            // More than four parts is rejected; the time part is always required, and any later
            // part left out keeps its default.
            if (split.Length == 0 || split.Length > 4)
            {
                GameFramework.Log.Error(gameObject.name + " ShakeCamera args is invalid : " + args);
                return;
            }
            if (!float.TryParse(split[0], NumberStyles.Float, CultureInfo.InvariantCulture, out time))
            {
                GameFramework.Log.Error(gameObject.name + " ShakeCamera args is invalid : " + args);
                return;
            }
            if (split.Length > 1)
            {
                string[] str = split[1].Split(',');
                // The second part counts as a direction only when it has exactly three
                // comma-separated numbers; anything else must parse as a single strength, so "1,2"
                // is rejected.
                if (str.Length == 3)
                {
                    isDir = true;
                    float x, y, z;
                    if (!float.TryParse(str[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) || !float.TryParse(str[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y) || !float.TryParse(str[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z))
                    {
                        GameFramework.Log.Error(gameObject.name + " ShakeCamera args is invalid : " + args);
                        return;
                    }
                    dir = new Vector3(x, y, z);
                }
                else
                {
                    isDir = false;
                    if (!float.TryParse(split[1], NumberStyles.Float, CultureInfo.InvariantCulture, out strength))
                    {
                        GameFramework.Log.Error(gameObject.name + " ShakeCamera args is invalid : " + args);
                        return;
                    }
                }
            }
            if (split.Length > 2)
            {

                // Vibrato must be a whole number; unlike the float parts, it is parsed without an
                // invariant culture.
                if (!int.TryParse(split[2], out vibrato))
                {
                    GameFramework.Log.Error(gameObject.name + " ShakeCamera args is invalid : " + args);
                    return;
                }
            }
            if (split.Length > 3)
            {

                if (!float.TryParse(split[3], NumberStyles.Float, CultureInfo.InvariantCulture, out randomness))
                {
                    GameFramework.Log.Error(gameObject.name + " ShakeCamera args is invalid : " + args);
                    return;
                }
            }

            // A direction argument selects the per-axis shake overload; otherwise the scalar
            // strength, 0.5 by default, is passed.
            if (isDir)
            {
                CameraController.instance.ShakeCamera(time, dir, vibrato, randomness);
            }
            else
            {
                CameraController.instance.ShakeCamera(time, strength, vibrato, randomness);
            }
        }
		
		public void PlayCameraPath(string fileName)
		{
            // The path is skipped only when the caster's entity group is "Enemy" and the battle
            // type is 5 or 6; every other case plays it.
            if (Entity.Entity.EntityGroup.Name == "Enemy")
                if (GameEntry.Data.BattleData.BattleType == 5 || GameEntry.Data.BattleData.BattleType == 6
                    )
                    return;
            oriFieldOfView = CameraController.instance.targetCamera.fieldOfView;
            // The "selfBar" object under the UI root stays hidden while the path plays, and the
            // finish handler in CreateCallBack shows it again.
            Transform bar = GameEntry.UI.InstanceRoot.Find("selfBar");
            if (bar != null)
                bar.gameObject.SetActive(false);
            // CreateCallBack receives the created instance; the camera state is changed only after
            // creation.
            CameraPathController.Create(fileName, CameraController.instance.coreTransform, CreateCallBack, CameraPathController.LoadType.Prefab);
		}
        void CreateCallBack(CameraPathController instance)
        {
            // Rotation input is turned off until the animation finishes, so the player cannot turn
            // the camera during the path.
            CameraController.instance.rotateInputEnable = false;
            // The path is positioned at this caster's position.
            instance.transform.position = transform.position;
            instance.cameraPathAnimator.AnimationFinishedEvent += () =>
            {
                // On finish, the camera state is restored in this order: core transform, rotation
                // input, the saved field of view; then the path object is destroyed and the bar is
                // shown.
                CameraController.instance.ResetCoreTransform();
                CameraController.instance.rotateInputEnable = true;
                CameraController.instance.targetCamera.fieldOfView = oriFieldOfView;
                Object.DestroyImmediate(instance.gameObject);

                Transform bar = GameEntry.UI.InstanceRoot.Find("selfBar");
                if (bar != null)
                    bar.gameObject.SetActive(true);
            };
            instance.cameraPathAnimator.Play();
        }
        private void CameraPathFinish()
        {
            
        }

        public void hurtEnd()
        {
        }
        /// <summary>
        /// 子弹到达后自动调用隐藏
        /// </summary>
        public void onBulletReach(object sender, GameFrameworkEventArgs e)
        {
            BulletReachEventArgs ne = e as BulletReachEventArgs;
            // Only bullets tagged with this caster's EntityId are handled, so other casters'
            // bullets are ignored; the targets are hurt once, when the last bullet arrives.
            if (Entity != null && ne.entityId == Entity.EntityId && --bulletCount <= 0)
            {
                for (int i = 0, count = Target.Count; i < count; i++)
                {
                    // Null targets and EntityId 7 or 17 are skipped; each other target runs
                    // FakeDamge and plays the "hurt" state, so it must carry an Animator.
                    if (Target[i] != null && Target[i].gameObject != null && Target[i].EntityId != 7 && Target[i].EntityId != 17)
                    {
                        Target[i].FakeDamge();
                        Target[i].gameObject.GetComponent<Animator>().Play("hurt");
                    }
                }
                // StartFireBullet is fired again once this caster's last bullet arrives.
                GameEntry.Event.Fire(EventId.StartFireBullet, new CommonEventArgs((int)EventId.StartFireBullet, 0));
            }
        }

        //流程体现为：发射子弹 - （子弹击中）开始受伤播放特效。
        public void emtpy()
        {

        }
        /// <summary>
        /// 子弹特效到达后自动调用隐藏
        /// </summary>
        public void onBulletEffectReach(object sender, GameFrameworkEventArgs e)
        {
            CommonEventArgs ne = e as CommonEventArgs;
            int entityId = ne.intData;
            // Hit effects play on every live target using HitEffectAssetsAndPoint, which must be
            // in "name|node" form. Each bullet's BulletEffectReach follows its BulletReach, so
            // the count is down to 0 only for the last bullet.
            if (Entity != null && entityId == Entity.EntityId && bulletCount <= 0)
            {
                for (int i = 0, count = Target.Count; i < count; i++)
                {
                    // Targets are not filtered by EntityId here, so targets with EntityId 7 or 17
                    // still get the hit effect, though onBulletReach skipped their hurt reaction.
                    if (Target[i] != null && Target[i].gameObject != null)
                    {
                        PlayHitEffect(Target[i].gameObject, HitEffectAssetsAndPoint);
                    }
                }
            }
        }

        void Update()
        {
            // Fetching again while Entity is null lets a CharacterInBattle found after Start be
            // used; the bullet handlers do nothing until it is set.
            if (Entity == null)
            {
                Entity = gameObject.GetComponent<CharacterInBattle>();
            }
        }
    }
}
