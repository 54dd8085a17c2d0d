// The Unity host's part (Unity is not here): the launch scene, built in code as the scene file
// would hold it.
using System;
using System.Reflection;
using UnityEngine;
using UnityGameFramework.Runtime;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

namespace Player
{
    public static class LaunchScene
    {
        /// <summary>
        /// The procedures that the procedure component's inspector lists, and the entrance.
        /// </summary>
        public static readonly Type[] Procedures = { typeof(ProcedureCheckVersion), typeof(ProcedureDownload), typeof(ProcedureMain), typeof(ProcedureGashapon), typeof(ProcedureChangeStage), typeof(ProcedureBattlePrepare), typeof(ProcedureBattleUseSkill) };

        /// <summary>
        /// Builds the scene: a root holding GameEntry, with one child per component that
        /// GameEntry looks up, the loading screen with its message box, and the split-screen chat
        /// (ChatService, with its own UI root). resourceUrl points the network component at the
        /// version service.
        /// </summary>
        public static GameObject Build(string resourceUrl)
        {
            GameObject root = new GameObject("GameFramework");
            Add<BaseComponent>(root, "Base");
            Add<EventComponent>(root, "Event");
            Add<EntityComponent>(root, "Entity");
            Add<SceneComponent>(root, "Scene");
            Add<LocalizationComponent>(root, "Localization");
            ProcedureComponent procedure = Add<ProcedureComponent>(root, "Procedure");
            procedure.AvailableProcedureTypeNames = Array.ConvertAll(Procedures, t => t.FullName);
            procedure.EntranceProcedureTypeName = typeof(ProcedureCheckVersion).FullName;
            Add<ResourceComponent>(root, "Resource");
            Add<SoundComponent>(root, "Sound");
            Set(Add<UIComponent>(root, "UI"), "m_InstanceRoot", Child(root, "UI Root").AddComponent<UIRoot>().transform);
            Add<DataTableComponent>(root, "DataTable");
            Add<SettingComponent>(root, "Setting");
            Add<WebRequestComponent>(root, "WebRequest");
            Add<DownloadComponent>(root, "Download");
            Add<ObjectPoolComponent>(root, "ObjectPool");
            Add<CustomNetworkComponet>(root, "CustomNetwork").ResourceUrl = resourceUrl;
            Add<CustomDataComponent>(root, "CustomData");
            Add<ModelManager>(root, "ModelManager");
            Add<FunctionOn>(root, "FunctionOn");
            Add<TutorialComponent>(root, "Tutorial");
            Add<BIComponent>(root, "BI");
            Add<QualityComponent>(root, "Quality");
            Add<TranslateComponent>(root, "Translate");
            Add<CGComponent>(root, "CG");

            GameObject loading = Child(root, "UI Root/Loading");
            UITexture background = loading.AddComponent<UITexture>();
            background.mainTexture = new Texture2D { name = "LoadingBG_Default" };
            Set(loading.AddComponent<BackgroundManager>(), "carouselLabel", Label(loading, "Carousel", null));
            Set(loading.GetComponent<BackgroundManager>(), "characterName", Label(loading, "CharacterName", null));
            Set(loading.GetComponent<BackgroundManager>(), "characterIntro", Label(loading, "CharacterIntro", null));
            Set(Add<LoadingComponent>(root, "Loading"), "m_TipsLabel", Label(loading, "Tips", null));
            Set(root.transform.Find("Loading").GetComponent<LoadingComponent>(), "m_Loading", loading);

            GameObject tips = Child(root, "UI Root/MessageTipsLocal");
            tips.SetActive(false);
            MessageTipsLocal messageTips = tips.AddComponent<MessageTipsLocal>();
            Set(messageTips, "m_LabelMessage", Label(tips, "Message", null));
            GameObject one = Child(tips, "OneButton");
            GameObject two = Child(tips, "TwoButton");
            Set(messageTips, "m_ButtonType", new[] { one, two });
            Set(messageTips, "m_ButtonLabels", new[]
            {
                Label(one, "Sure/Label", messageTips.OnSureClick),
                Label(two, "Sure/Label", messageTips.OnSureClick),
                Label(two, "Cancel/Label", messageTips.OnCancleClick),
            });
            Set(Add<LocalComponent>(root, "LocalComponent"), "m_MessageTips", messageTips);

            GameObject flower = Child(root, "UI Root/SunFlowerPage/Flower");
            flower.SetActive(false);
            Set(flower.transform.parent.gameObject.AddComponent<SunFlowerPage>(), "m_Flower", flower);

            GameObject chat = Prefab.Build("Assets/Main/Prefabs/ChatService.prefab");
            chat.transform.SetParent(root.transform);
            chat.SetActive(true);

            root.AddComponent<GameEntry>();
            return root;
        }

        private static T Add<T>(GameObject root, string name) where T : Component
        {
            return Child(root, name).AddComponent<T>();
        }

        /// <summary>
        /// The object at this path under parent, made where missing.
        /// </summary>
        public static GameObject Child(GameObject parent, string path)
        {
            Transform current = parent.transform;
            foreach (string part in path.Split('/'))
            {
                Transform next = current.Find(part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParent(current);
                }

                current = next;
            }

            return current.gameObject;
        }

        /// <summary>
        /// A label at path; with a click, its parent is a button that makes it.
        /// </summary>
        private static UILabel Label(GameObject parent, string path, EventDelegate.Callback click)
        {
            UILabel label = Child(parent, path).AddComponent<UILabel>();
            if (click != null)
            {
                label.transform.parent.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(click));
            }

            return label;
        }

        /// <summary>
        /// Fills a serialized field, as the scene's inspector does.
        /// </summary>
        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
