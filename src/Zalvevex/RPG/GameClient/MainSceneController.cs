/*
 * Shows the leader model and an optional story NPC in the main scene, runs the action tied to each
 * selected scene object, and plays story behavior trees. Awake records the singleton and two
 * anchor transforms. Start subscribes the handlers that OnDestroy removes. RefreshLeadAndNPC asks
 * the entity framework for the leader and story NPC entities. When each one appears,
 * onShowEntitySuccess copies an anchor's pose onto it. Selecting the story NPC loads a behavior
 * tree whose end reports the story to the server. Two nested components play an NPC's "casual"
 * animation when the camera collider touches it and keep UI labels over NPC anchors.
 */
using UnityEngine;
using GameFramework;
using GameFramework.Event;
using GameFramework.Resource;
using UnityGameFramework.Runtime;
using BehaviorDesigner.Runtime;
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class MainSceneController : MonoBehaviour
    {
        /// <summary>
        /// These names are matched against the selected object's name in OnTargetSelected and
        /// against collider names in CameraColliderBehaviour, and LinkUILabelToNPC uses four of
        /// them in "NPC/&lt;name&gt;/LablePos" paths, so renaming a scene object means renaming it
        /// here too.
        /// </summary>
        public const string FunctionNPC_Summon = "Mate_Yasewang_NPC";
        public const string FunctionNPC_Arena = "Mate_Airen_NPC";
        public const string FunctionNPC_Help = "Mate_Meilin_NPC";
        public const string FunctionNPC_Rune = "Mate_Lslt_NPC";
        public const string Nobody_2 = "Mate_Hero_NPC";
        public const string Nobody_3 = "";

        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so it is null before the scene object wakes and
        /// after it is destroyed.
        /// </summary>
        private static MainSceneController _instance = null;
        private Transform protagonistPos;
        private Transform storyNPCPos;

        /// <summary>
        /// Becomes true only when ShowEntitySuccess reports the story NPC id, and false again in
        /// RemoveStoryNPC; OnTargetSelected starts a story only while it is true.
        /// </summary>
        private bool hasStoryNPC = false;
        /// <summary>
        /// True from the moment a story asset load starts until that load fails or the behavior
        /// tree ends.
        /// </summary>
        private bool storyPlaying = false;
        /// <summary>
        /// Key is the story id recorded and sent when the story ends; Value supplies the
        /// BehaviorTree asset name, and a null Value means no story NPC is shown.
        /// </summary>
        private KeyValuePair<int, StoryModel> currentStoryModel;

        public static MainSceneController instance {
            get {
                return _instance;
            }
        }

        void Awake()
        {
            _instance = this;
            // Both paths are relative to this object; onShowEntitySuccess copies position,
            // rotation and scale from these anchors.
            protagonistPos = this.transform.Find("Stance/Protagonist_Pos");
            storyNPCPos = this.transform.Find("Stance/StoryNPC_Pos");
        }

        void Start()
        {
            // Each subscription has a matching Unsubscribe in OnDestroy with the same handler, so
            // any new one needs both.
            GameEntry.Event.Subscribe (EventId.LoadingComplete,  onLoadingComplete);
            GameEntry.Event.Subscribe (UnityGameFramework.Runtime.EventId.ShowEntitySuccess,  onShowEntitySuccess);
            GameEntry.Event.Subscribe (EventId.SelectTarget, OnTargetSelected);
            GameEntry.Event.Subscribe (EventId.ChangeLordResponse, RefreshLeader);
        }

        void OnDestroy()
        {
            GameEntry.Event.Unsubscribe (EventId.LoadingComplete,  onLoadingComplete);
            GameEntry.Event.Unsubscribe (UnityGameFramework.Runtime.EventId.ShowEntitySuccess,  onShowEntitySuccess);
            GameEntry.Event.Unsubscribe (EventId.SelectTarget, OnTargetSelected);
            GameEntry.Event.Unsubscribe (EventId.ChangeLordResponse, RefreshLeader);
            _instance = null;
        }

        void RefreshStoryNPC()
        {
            // The result is stored even when Value is null, and OnTargetSelected and the story end
            // handler read it later.
            currentStoryModel = UIFunction.CheckUsefulStoryMeta ();
            if (currentStoryModel.Value != null) {
                // Hides the previous NPC first, so the fixed story NPC id is free before
                // ShowEntity uses it again.
                RemoveStoryNPC ();
                string modelName = "Assets/Main/Prefabs/Characters/Mate_Airen_npc.prefab";
                GameEntry.Entity.ShowEntity<Empty> (EntityIdManager.GetMainSceneStoryNPC(), modelName, "Default", Vector3.one * 100);
            }
        }

        public void RemoveStoryNPC()
        {
            // The hide happens only if the NPC was reported shown and the entity still exists, but
            // the flag is cleared in every case.
            if (hasStoryNPC && GameEntry.Entity.HasEntity (EntityIdManager.GetMainSceneStoryNPC())) {
                GameEntry.Entity.HideEntity (EntityIdManager.GetMainSceneStoryNPC());
            }
            hasStoryNPC = false;
        }

        void AddLeadMod()
        {
            // Hides the current leader entity so the shared leader id can be shown again with a
            // new model.
            RemoveLeadMod ();
            string modelName = GameEntry.Data.User.getLeaderMod().Mod;
            // For example, a Mod of "Abc" gives "Assets/Main/Prefabs/Characters/Abc_npc.prefab".
            modelName = "Assets/Main/Prefabs/Characters/" + modelName + "_npc.prefab";
            GameEntry.Entity.ShowEntity<Empty> (EntityIdManager.GetMainSceneLeadModId(), modelName, "Default", Vector3.one * 100);
        }

        public void RemoveLeadMod()
        {
            if (GameEntry.Entity.HasEntity(EntityIdManager.GetMainSceneLeadModId()))
            {
                GameEntry.Entity.HideEntity(EntityIdManager.GetMainSceneLeadModId());
            }
        }

        void RefreshLeader(object sender, GameFrameworkEventArgs e)
        {
            // A ChangeLordResponse event rebuilds the leader model under the same entity id.
            AddLeadMod ();
        }

        void onShowEntitySuccess(object sender, GameFramework.Event.GameEventArgs e)
        {
            ShowEntitySuccessEventArgs ne = e as ShowEntitySuccessEventArgs;
            // This event arrives for every entity the framework shows, so all ids except the two
            // scene models are ignored.
            if (ne.Entity.Id != EntityIdManager.GetMainSceneStoryNPC() && ne.Entity.Id != EntityIdManager.GetMainSceneLeadModId())
                return;
            if (ne.Entity.Id == EntityIdManager.GetMainSceneStoryNPC())
            {
                // The flag is set only once the entity exists, so a selection during loading
                // starts no story.
                hasStoryNPC = true;
                // Moves the model and all its children to layer 0 before copying the anchor's
                // world position, euler rotation and local scale.
                NGUITools.SetChildLayer(ne.Entity.transform, 0);
                ne.Entity.transform.position = storyNPCPos.position;
                ne.Entity.transform.eulerAngles = storyNPCPos.eulerAngles;
                ne.Entity.transform.localScale = storyNPCPos.localScale;
            }
            else if (ne.Entity.Id == EntityIdManager.GetMainSceneLeadModId())
            {
                NGUITools.SetChildLayer(ne.Entity.transform, 0);
                ne.Entity.transform.position = protagonistPos.position;
                ne.Entity.transform.eulerAngles = protagonistPos.eulerAngles;
                ne.Entity.transform.localScale = protagonistPos.localScale;
            }
        }

        void OnTargetSelected(object sender, GameFramework.Event.GameEventArgs e)
        {
            //新手任务中不能点击
            if (GameEntry.Tutorial.InTutorialing(1000) || GameEntry.Tutorial.InTutorialing(1055))
            {
                return;
            }
            
            SelectTargetEventArgs ne = e as SelectTargetEventArgs;
            // The selected object's name picks the action; names that match no case do nothing.
            switch (ne.gameObjectName) {
                case "StoryNPC_Pos":
                    // A tap while the story loads or plays starts no second one.
                    if (hasStoryNPC && !storyPlaying) {
                        storyPlaying = true;
                        // For example, a BehaviorTree of "S1" loads
                        // "Assets/Main/BahaviorTrees/StoryBehaviors/S1.asset".
                        string behaviorAssetName = "Assets/Main/BahaviorTrees/StoryBehaviors/" + currentStoryModel.Value.BehaviorTree + ".asset";
                        GameEntry.Resource.LoadAsset(behaviorAssetName, new GameFramework.Resource.LoadAssetCallbacks (onLoadStorySuccess));
                    }
                    break;
                case FunctionNPC_Summon:
                    OnSummonBtn ();
                    break;
                case FunctionNPC_Arena:
                    OnArenaBtn();
                    break;
                case FunctionNPC_Help:
                    OnHelpClick ();
                    break;
                case FunctionNPC_Rune:
                    OnRuneClick ();
                    break;
                case Nobody_2:
                    // Looks up the object by its name and plays its "casual" animation.
                    PlayAction (GameObject.Find (ne.gameObjectName));
                    break;
            }
        }

        void onLoadingComplete(object sender, GameFramework.Event.GameEventArgs e)
        {
			
        }

        public void RefreshLeadAndNPC()
        {
            // Adds the camera trigger component before requesting the leader and story NPC
            // entities.
            InitCameraPos ();
            AddLeadMod ();
            RefreshStoryNPC ();
        }

        void onLoadStorySuccess(string assetName, object asset, float duration, object userData)
        {
            // On a failed load the flag is cleared, so a later selection can try again.
            if (asset == null) {
                Debug.LogError ("can not load " + assetName);
                storyPlaying = false;
                return;
            }
            GameObject behaviorObject = new GameObject("BehaviorObject_" + assetName);
            // Moves the new object into the same scene as the entity root.
            UnityEngine.SceneManagement.SceneManager.MoveGameObjectToScene (behaviorObject, GameEntry.Entity.gameObject.scene);
            BehaviorTree behaviorTree = behaviorObject.AddComponent<BehaviorTree>();
            behaviorTree.ExternalBehavior = (ExternalBehavior)asset;

            // Runs when the tree finishes. It records the story locally, sends its id as
            // "chapter.add.story" and clears the flag. It then destroys the behavior object and
            // any object named "Behavior Manager". The id is read at that moment, so it is the
            // story current when the tree ends.
            behaviorTree.OnBehaviorEnd += () => {
                GameEntry.Data.User.UpdateUserStory(currentStoryModel.Key);
                CSStory story = new CSStory();
                story.story = currentStoryModel.Key;
                GameEntry.Network.Send("chapter.add.story",story);
                storyPlaying = false;

                GameObject.DestroyImmediate(behaviorObject);
                GameObject behaviorManager = GameObject.Find("Behavior Manager");
                if (behaviorManager != null) {
                    GameObject.DestroyImmediate(behaviorManager);
                }
            };
        }

        public void InitCameraPos()
        {
            if (UIUtils.SceneCamera != null) {
                // Gives the trigger component this controller so it can call PlayAction on the
                // NPCs it touches.
                UIUtils.SceneCamera.AddComponent<CameraColliderBehaviour>().father = this;
            }
        }

        public void LinkUILabelToNPC(GameObject TemplateLabel, GameObject TemplateSprite)
        {
            LinkOneLabelToNPC (FunctionNPC_Summon,"D_UI_Main_Summon",TemplateLabel);
            LinkOneLabelToNPC (FunctionNPC_Arena,"D_UI_Arena",TemplateLabel);
            // The help NPC gets the sprite template while ElvaData has entries and the label
            // template otherwise.
            if (GameEntry.Data.ElvaData != null && GameEntry.Data.ElvaData.Count > 0)
                LinkOneLabelToNPC (FunctionNPC_Help, "D_UI_Setting_Help", TemplateSprite);
            else
                LinkOneLabelToNPC (FunctionNPC_Help, "D_UI_Setting_Help", TemplateLabel);
            LinkOneLabelToNPC (FunctionNPC_Rune, "D_Trial_Name_1", TemplateLabel);
        }

        void LinkOneLabelToNPC(string NPCName, string LabelText, GameObject TempleteLabel)
        {
            // For example, FunctionNPC_Summon gives "NPC/Mate_Yasewang_NPC/LablePos"; when that
            // child is missing, an error is logged and no label is made.
            Transform LabelPose = this.transform.Find("NPC/"+ NPCName +"/LablePos");
            if (LabelPose == null) {
                Debug.LogError ("没找到" + NPCName + "的LablePos");
                return;
            }
            // The clone is named after the NPC; its text is set only when it has a UILabel, so a
            // sprite clone keeps its look.
            GameObject obj = UIUtils.CloneGameObject (TempleteLabel, NPCName);
            UILabel label = obj.GetComponent<UILabel> ();
            if (label != null)
            {
                label.text = GameEntry.Localization.GetString (LabelText);
            }
            // SetTarget places the clone at once and activates it; after that, Update keeps it
            // over the anchor.
            obj.AddComponent<MainSceneNPCLabel> ().SetTarget(LabelPose);
        }

        public void DragCamera(UnityEngine.Vector2 delta)
        {
            if (UIUtils.SceneCamera != null) {
                UnityEngine.Vector3 cameraPos = UIUtils.SceneCamera.transform.localPosition;
                // A drag converts horizontal pixels to inches: 320 pixels at 160 dpi moves z by 2,
                // and the result is then held within -3 to 7.
                cameraPos.z += delta.x / Screen.dpi;
                cameraPos.z = Mathf.Clamp (cameraPos.z, -3, 7);
                UIUtils.SceneCamera.transform.localPosition = cameraPos;
            }
        }

        void OnSummonBtn()
        {
            // When FunOn rejects the key, the tip text from FunCloseTips for the same key is shown
            // instead.
            if (GameEntry.FunctionOn.FunOn("1005"))
            {
                GameEntry.Event.Fire(EventId.ToGashapon, new CommonEventArgs((int)EventId.ToGashapon));

            }
            else
            {
                UIManager.ShowMessageTips(GameEntry.FunctionOn.FunCloseTips("1005"));
            }
        }

        void OnArenaBtn()
        {
            if (GameEntry.FunctionOn.FunOn("1023"))
            {
                UIManager.OpenArenaForm();
            }
            else
            {
                UIManager.ShowMessageTips(GameEntry.FunctionOn.FunCloseTips("1023"));
            }
        }
        void OnHelpClick()
        {
            // Only a confirmed dialog sends "elva.read", clears ElvaData and opens the SDK view.
            UIManager.ShowMessageTips (GameEntry.Localization.GetString ("D_IF_ContactService"), 2, delegate(bool result) {
                if (result) {
                    CSElvaRead elva = new CSElvaRead ();
                    GameEntry.Network.Send ("elva.read", elva);
                    GameEntry.Data.ElvaData.Clean ();
                    SDKController.GetInstance().ShowElva();
                }
            });
        }

        void OnRuneClick()
        {
            if (!GameEntry.FunctionOn.FunOn("1020"))
            {
                UIManager.ShowMessageTips(GameEntry.FunctionOn.FunCloseTips("1020"));
                return;
            }
            // Closes form 1000, then opens the bag form 1008 in its Equip state.
            GameEntry.UI.CloseUIForm(1000, "Default", true);
            GameEntry.UI.OpenUIForm (1008, "Assets/Main/Prefabs/UI/UI_Bag.prefab", "Default", UIBag.PanelState.Equip);
		}

        void PlayAction(GameObject obj)
        {
            if (obj != null)
            {
                Animator animator = obj.GetComponentInChildren<Animator>();
                if (animator != null)
                {
					// Plays "casual" only when layer 0 is not already in that state, so a clip
					// that is already playing is not restarted.
					if (!animator.GetCurrentAnimatorStateInfo(0).IsName("casual"))
						animator.Play("casual");
                }
            }
        }

        public class CameraColliderBehaviour : MonoBehaviour
        {
            public MainSceneController father;

            public void OnTriggerEnter(Collider other)
            {
                // Only colliders named after the NPC constants trigger the animation; any other
                // collider is ignored.
                switch (other.name)
                {
                    case FunctionNPC_Summon:
                    case FunctionNPC_Arena:
                    case FunctionNPC_Help:
                    case FunctionNPC_Rune:
                    case Nobody_2:
                        father.PlayAction(other.gameObject);
                        break;
                }
            }
        }

        public class MainSceneNPCLabel : MonoBehaviour
        {
            Vector3 ScreenPoint;
            Vector3 UIWorldPos;
            Vector3 Local3DPos;
            private Transform _target;

            void Update()
            {
                if (_target == null) {
                    return;
                }
                UpdatePos();
            }

            private void UpdatePos()
            {
                if (UIUtils.SceneCamera == null) {
                    return;
                }
                // Projects the anchor to the screen with the scene camera, back to world space
                // with the UI camera, then into the parent's local space; z is forced to 0 so the
                // label stays on the UI plane.
                ScreenPoint = UIUtils.SceneCamera.GetComponent<Camera> ().WorldToScreenPoint (target.position);
                UIWorldPos = UIUtils.uiCamera.GetComponent<Camera>().ScreenToWorldPoint(ScreenPoint);
                Local3DPos = this.transform.parent.transform.InverseTransformPoint(UIWorldPos);
                transform.localPosition = new Vector3(Local3DPos.x, Local3DPos.y, 0);
            }

            /// <summary>
            /// With a null target nothing more happens, and Update skips every frame.
            /// </summary>
            public void SetTarget(Transform target) {
                _target = target;
                if (_target == null) {
                    return;
                }
                UpdatePos ();
                gameObject.SetActive (true);
            }

            public Transform target {
                get
                {
                    return _target;
                }
            }
        }
    }
}
