/*
 * Acts as the game's static service locator. Its Awake records the instance and caches one
 * reference to each framework and game component found on this object or its children. Every
 * static property then reads a cached field through s_Instance, so none can be used before that
 * Awake. IsAvailable is the only member that tests for this. Restart and ShutDown tear down
 * game-side services and then hand over to the framework's shutdown with a restart or quit type.
 */
using GameFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// 包含对各个模块的引用
    /// </summary>
    public sealed class GameEntry : MonoBehaviour
    {
        /// <summary>
        /// Never cleared in code, but Unity's overloaded comparison makes IsAvailable report false
        /// once this component is destroyed.
        /// </summary>
        private static GameEntry s_Instance = null;

        /// <summary>
        /// Cached component references. They are filled once in Awake and read by the static
        /// property of the same type.
        /// </summary>
        private EventComponent m_Event;
        private EntityComponent m_Entity;
        private SceneComponent m_Scene;
        private LocalizationComponent m_Localization;
        private ProcedureComponent m_Procedure;
        private ResourceComponent m_Resource;
        private BaseComponent m_Base;

        private CustomNetworkComponet m_Network;
        private SoundComponent m_Sound;
        private UIComponent m_UI;
        private DataTableComponent m_DataTable;
        private LoadingComponent m_Loading;
        private SettingComponent m_Setting;
        private CustomDataComponent m_Data;
        private ModelManager m_Model;
        private WebRequestComponent m_WebRequest;
        private DownloadComponent m_Download;
        private FunctionOn m_FunctionOn;
        private LocalComponent m_LocalComponent;
        private TutorialComponent m_Tutorial;
        private BIComponent m_BI;
        private ObjectPoolComponent m_ObjectPool;
        private QualityComponent m_Quality;
        private bool m_IsShuttingDown = false;
        private TranslateComponent m_Translate;
        private CGComponent m_CG;

        /// <summary>
        /// Tests whether Awake has run; CameraPathController checks it before loading assets.
        /// </summary>
        public static bool IsAvailable
        {
            get
            {
                return s_Instance != null;
            }
        }

        public static BaseComponent GameBase
        {
            get
            {
                // Like every accessor below, this dereferences s_Instance without a check, so it
                // throws if Awake has never run.
                return s_Instance.m_Base;
            }
        }

        public static EntityComponent Entity
        {
            get
            {
                return s_Instance.m_Entity;
            }
        }

        public static EventComponent Event
        {
            get
            {
                return s_Instance.m_Event;
            }
        }

        public static LocalizationComponent Localization
        {
            get
            {
                return s_Instance.m_Localization;
            }
        }

        public static CustomNetworkComponet Network
        {
            get
            {
                return s_Instance.m_Network;
            }
        }

        public static ProcedureComponent Procedure
        {
            get
            {
                return s_Instance.m_Procedure;
            }
        }

        public static ResourceComponent Resource
        {
            get
            {
                return s_Instance.m_Resource;
            }
        }

        public static SoundComponent Sound
        {
            get
            {
                return s_Instance.m_Sound;
            }
        }

        public static UIComponent UI
        {
            get
            {
                return s_Instance.m_UI;
            }
        }

        public static QualityComponent Quality
        {
            get
            {
                return s_Instance.m_Quality;
            }
        }

        public static SceneComponent Scene
        {
            get
            {
                return s_Instance.m_Scene;
            }
        }

        public static DataTableComponent DataTable
        {
            get
            {
                return s_Instance.m_DataTable;
            }
        }

        public static LoadingComponent Loading
        {
            get
            {
                return s_Instance.m_Loading;
            }
        }

        public static SettingComponent Setting
        {
            get
            {
                return s_Instance.m_Setting;
            }
        }

        public static CustomDataComponent Data
        {
            get
            {
                return s_Instance.m_Data;
            }
        }

        public static ModelManager Model
        {
            get
            {
                return s_Instance.m_Model;
            }
        }

        public static WebRequestComponent WebRequest
        {
            get
            {
                return s_Instance.m_WebRequest;
            }
        }

        public static DownloadComponent DownLoad
        {
            get
            {
                return s_Instance.m_Download;
            }
        }

        public static FunctionOn FunctionOn
        {
            get
            {
                return s_Instance.m_FunctionOn;
            }
        }

        public static LocalComponent LocalComponent
        {
            get
            {
                return s_Instance.m_LocalComponent;
            }
        }

        public static TutorialComponent Tutorial
        {
            get
            {
                return s_Instance.m_Tutorial;
            }

        }
        public static BIComponent BI
        {
            get
            {
                return s_Instance.m_BI;
            }
        }

        public static ObjectPoolComponent ObjectPool
        {
            get
            {
                return s_Instance.m_ObjectPool;
            }
        }

        public static TranslateComponent Translate
        {
            get
            {
                return s_Instance.m_Translate;
            }
        }

        public static CGComponent CG
        {
            get
            {
                return s_Instance.m_CG;
            }
        }

        /// <summary>
        /// For objects loaded with the scene, Unity runs every Awake before any Start, so the
        /// accessors work from Start methods but may not yet work from other Awake methods.
        /// </summary>
        private void Awake()
        {
            // Must be set before the lookups, because GetCacheComponent searches from s_Instance.
            s_Instance = this;

            // Each lookup covers this object and its active children. A missing or duplicated
            // component is logged as fatal and leaves its field null.
            m_Base = GetCacheComponent<BaseComponent>();
            m_Entity = GetCacheComponent<EntityComponent>();
            m_Event = GetCacheComponent<EventComponent>();
            m_Localization = GetCacheComponent<LocalizationComponent>();
            m_Network = GetCacheComponent<CustomNetworkComponet>();
            m_Procedure = GetCacheComponent<ProcedureComponent>();
            m_Resource = GetCacheComponent<ResourceComponent>();
            m_Scene = GetCacheComponent<SceneComponent>();
            m_Sound = GetCacheComponent<SoundComponent>();
            m_UI = GetCacheComponent<UIComponent>();
            m_DataTable = GetCacheComponent<DataTableComponent>();
            m_Loading = GetCacheComponent<LoadingComponent>();
            m_Setting = GetCacheComponent<SettingComponent>();
            m_Data = GetCacheComponent<CustomDataComponent>();
            m_Model = GetCacheComponent<ModelManager>();
            m_WebRequest = GetCacheComponent<WebRequestComponent>();
            m_Download = GetCacheComponent<DownloadComponent>();
            m_FunctionOn = GetCacheComponent<FunctionOn>();
            m_LocalComponent = GetCacheComponent<LocalComponent>();
            m_Tutorial = GetCacheComponent<TutorialComponent>();
            m_BI = GetCacheComponent<BIComponent>();
            m_ObjectPool = GetCacheComponent<ObjectPoolComponent>();
            m_Quality = GetCacheComponent<QualityComponent>();
            m_Translate = GetCacheComponent<TranslateComponent>();
            m_CG = GetCacheComponent<CGComponent>();
        }

        /// <summary>
        /// Static, so it works through the cached references. BackgroundManager.ResetTexture does
        /// nothing if no background instance exists.
        /// </summary>
        public static void Restart()
        {
            // An optional camera, re-enabled only if a GameObject with that name exists.
            GameObject reloadCamera = GameObject.Find("ReloadCamera");
            if (reloadCamera != null)
                reloadCamera.GetComponent<Camera>().enabled = true;

            //还原背景图
            BackgroundManager.ResetTexture();
            //关闭msdk
            SDKController.GetInstance().StopSDK();
            Network.Disconnect();
            //reset hero icon cache
            UIUtils.resetHeroAtlas();

            // Hands control to the framework with the Restart type once the game-side cleanup
            // above has run.
            UnityGameFramework.Runtime.GameEntry.Shutdown(ShutdownType.Restart);
            

        }

        /// <summary>
        /// Unlike Restart, this leaves the loading background, the SDK and the hero icon cache
        /// untouched and only disconnects the network before quitting.
        /// </summary>
        public static void ShutDown()
        {
            Network.Disconnect();
            UnityGameFramework.Runtime.GameEntry.Shutdown(ShutdownType.Quit);
        }

        /// <summary>
        /// Generic over any Component type; returns the single T found under s_Instance, or null.
        /// </summary>
        private static T GetCacheComponent<T>() where T : Component
        {
            // Worked cases: one match returns it; zero matches log "must have" and return null;
            // two or more log "only one" and also return null instead of picking the first.
            T[] components = s_Instance.GetComponentsInChildren<T>();
            if (components.Length > 1)
            {
                Log.Fatal("Game framework must have only one '{0}' type component.", typeof(T).Name);
				
            }
            else
            {
                if (components.Length == 1)
                {
                    return components[0];
                }

                Log.Fatal("Game framework must have '{0}' type component.", typeof(T).Name);
            }
            return null;
        }
    }
}
