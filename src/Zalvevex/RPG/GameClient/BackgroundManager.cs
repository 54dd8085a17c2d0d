/*
 * Drives the loading-screen background texture through one instance that the static methods reach.
 * It can load a named or random image asynchronously, cycle a five-image carousel on a timer, or
 * go back to the texture the UITexture had at Awake. A load that finishes while the object is
 * active is held in cacheTexture and shown on the next OnEnable or OnDisable; otherwise it is
 * applied at once. currentLoadingMapName tracks the requested image, so a repeat request skips
 * loading.
 */
using System.Collections.Generic;
using GameFramework;
using GameFramework.Resource;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// 处理Loading Background的显示
    /// </summary>
    public class BackgroundManager : MonoBehaviour
    {
        private Texture DefaultLoadingMap;
        private string currentLoadingMapName;
        private UITexture background;
        [SerializeField] private UILabel carouselLabel;
        [SerializeField] private UILabel characterName;
        [SerializeField] private UILabel characterIntro;
        /// <summary>
        /// Set in Awake. The update, random and reset entry points do nothing while it is null, but
        /// the carousel methods use it directly.
        /// </summary>
        private static BackgroundManager _instance;
        /// <summary>
        /// Texture waiting to be applied on the next enable or disable; it is cleared once applied.
        /// </summary>
        private Texture cacheTexture;
        /// <summary>
        /// Index of the last random pick; -1 means no pick yet, so any index can come first.
        /// </summary>
        private int lastRandomIndex = -1;
        private List<Texture2D> CarouselTextureList;

        void Awake()
        {
            _instance = this;
            background = GetComponent<UITexture>();
            // Whatever texture the UITexture carries in the scene becomes the fallback used by
            // Reset.
            DefaultLoadingMap = background.mainTexture;
            currentLoadingMapName = DefaultLoadingMap.name;
        }

        void OnEnable()
        {
            if (cacheTexture != null)
            {
                background.mainTexture = cacheTexture;
                cacheTexture = null;
            }
        }


        void OnDisable()
        {
            if (cacheTexture != null)
            {
                background.mainTexture = cacheTexture;
                cacheTexture = null;
            }
        }

        public static void UpdateTexture(string fileName)
        {
            if (_instance != null)
            {
                _instance.SwitchBG(fileName);
            }
        }

        public static void RandomTexture()
        {
            if (_instance != null)
            {
                var models = GameEntry.Model.getModels<LoadingBackgroundModel>("loadingbackground");
                var index = Random.Range(0, models.Count);
                // A repeat moves on to the next index and wraps around. For example, with 3 models
                // and a last pick of 2, a roll of 2 becomes 0. Only the immediately previous pick
                // is avoided.
                if (_instance.lastRandomIndex == index)
                {
                    //随机了个相同的数字
                    //那我下一个
                    index++;
                    if (index >= models.Count)
                    {
                        index = 0;
                    }
                }
                _instance.lastRandomIndex = index;
                string fileName = models[index].FileName;
                _instance.characterName.text = GameEntry.Localization.GetString(models[index].CharacterName);
                _instance.characterIntro.text = GameEntry.Localization.GetString(models[index].Introduce);
                _instance.SwitchBG(fileName, true);
            }
        }

        public static void ResetTexture()
        {
            if (_instance != null)
            {
                _instance.Reset();
            }
        }

        private void SwitchBG(string fileName, bool withLabel = false)
        {
            var name = fileName;
            // The name is recorded before the load completes, so asking again for the same image
            // while it loads starts no second load. The labels are still toggled.
            if (currentLoadingMapName != name)
            {
                currentLoadingMapName = name;
                GameEntry.Resource.LoadAsset("Assets/Main/Texture/Background/" + name + ".png",
                    new LoadAssetCallbacks(onLoadTextureSuccess));
            }
            characterName.gameObject.SetActive(withLabel);
            characterIntro.gameObject.SetActive(withLabel);
        }

        private void onLoadTextureSuccess(string assetName, object asset, float duration, object userData)
        {
            if (asset == null)
            {
                Reset();
                return;
            }
            Texture tempAsset = asset as Texture;
            if (tempAsset == null)
            {
                Reset();
                return;
            }
            // While the object is visible, the texture is held back until the next enable or
            // disable instead of being swapped in directly.
            if (gameObject.activeInHierarchy)
            {
                cacheTexture = tempAsset;
            }
            else
            {
                background.mainTexture = tempAsset;
            }
            Resources.UnloadUnusedAssets();
        }

        private void Reset(bool immediate = false)
        {
            characterName.gameObject.SetActive(false);
            characterIntro.gameObject.SetActive(false);
            currentLoadingMapName = DefaultLoadingMap.name;
            // immediate skips the active check and swaps in the default straight away, which
            // StopCarousel relies on.
            if (immediate)
            {
                background.mainTexture = DefaultLoadingMap;
            }
            else if (gameObject.activeInHierarchy)
            {
                cacheTexture = DefaultLoadingMap;
            }
            else
            {
                background.mainTexture = DefaultLoadingMap;
            }
        }

        public static void StartCarousel()
        {
            _instance.CarouselTextureList = new List<Texture2D>();
            // Loads LoadingCarouselBG_1 through LoadingCarouselBG_5 synchronously from Resources.
            for (int i = 1; i <= 5; i++)
            {
                Texture2D texture = Resources.Load("LoadingCarouselBG/LoadingCarouselBG_" + i, typeof(Texture2D)) as Texture2D;
                _instance.CarouselTextureList.Add(texture);
            }
            _instance.carouselLabel.gameObject.SetActive(true);
            _instance.StartCoroutine(_instance.TextureCarousel());
        }

        System.Collections.IEnumerator TextureCarousel()
        {
            int index = 0;
            while (true)
            {
                background.mainTexture = CarouselTextureList[index++];
                // index has already been advanced, so texture 0 pairs with the description key
                // ending in 01, and texture 4 with the one ending in 05.
                _instance.carouselLabel.text = GameEntry.LocalComponent.GetString("D_LoadingDownload_Desc_0" + index);
                if (index >= CarouselTextureList.Count)
                {
                    index = 0;
                }
                // Loops until StopCarousel stops all coroutines on this object.
                yield return new WaitForSeconds(5f);
            }
        }

        public static void StopCarousel()
        {
            _instance.carouselLabel.gameObject.SetActive(false);
            _instance.StopAllCoroutines();
            _instance.CarouselTextureList.Clear();
            _instance.Reset(true);
            Resources.UnloadUnusedAssets();
        }

    }
}
