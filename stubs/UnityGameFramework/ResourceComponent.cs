// Stand-in for the Unity Game Framework (not here): the resource component. An asset is the file
// at its asset path under the project's root (the folder that holds Assets/): text files load as
// a TextAsset, images as a blank Texture2D even when the art is missing, a behaviour tree
// (.asset) as the ExternalBehavior its text lists (see ExternalBehavior.Parse), or a blank one
// when there is no such file, a prefab as the inactive GameObject it builds (see Prefab.cs). The
// success callback runs on the component's next Update, as an asynchronous load would. The
// resources are these local files, so there are no packs to download: the version list only
// records the internal resource version (in ResourceVersion.txt under
// Application.persistentDataPath), and updating it succeeds.
using System;
using System.Collections.Generic;
using System.IO;
using GameFramework.Resource;
using UnityEngine;

namespace UnityGameFramework.Runtime
{
    public sealed class ResourceComponent : GameFrameworkComponent
    {
        private readonly Queue<Action> m_Loaded = new Queue<Action>();
        private int m_LatestInternalResourceVersion;

        public string UpdatePrefixUri { get; set; }

        private static string VersionFile
        {
            get
            {
                return Path.Combine(Application.persistentDataPath, "ResourceVersion.txt");
            }
        }

        public CheckVersionListResult CheckVersionList(int latestInternalResourceVersion)
        {
            m_LatestInternalResourceVersion = latestInternalResourceVersion;
            return File.Exists(VersionFile) && File.ReadAllText(VersionFile) == latestInternalResourceVersion.ToString()
                ? CheckVersionListResult.Updated
                : CheckVersionListResult.NeedUpdate;
        }

        public void UpdateVersionList(int versionListLength, int versionListHashCode, int versionListZipLength, int versionListZipHashCode)
        {
            File.WriteAllText(VersionFile, m_LatestInternalResourceVersion.ToString());
            GameEntry.GetComponent<EventComponent>().Fire(this, new VersionListUpdateSuccessEventArgs(UpdatePrefixUri));
        }

        public void LoadAsset(string assetName, LoadAssetCallbacks loadAssetCallbacks, object userData = null)
        {
            UnityEngine.Object asset = Load(assetName);
            m_Loaded.Enqueue(() =>
            {
                if (asset == null)
                {
                    Debug.LogError("Can not load asset '" + assetName + "'.");
                    return;
                }

                loadAssetCallbacks.LoadAssetSuccessCallback(assetName, asset, 0f, userData);
            });
        }

        /// <summary>
        /// A new instance of the asset, handed to the success callback on the next Update (a
        /// prefab's instance is active, as Unity instantiates it), or the failure callback when
        /// there is no such asset.
        /// </summary>
        public void InstantiateAsset(string assetName, InstantiateAssetCallbacks instantiateAssetCallbacks, object userData = null)
        {
            UnityEngine.Object instance = Load(assetName);
            m_Loaded.Enqueue(() =>
            {
                if (instance == null)
                {
                    instantiateAssetCallbacks.InstantiateAssetFailureCallback(assetName, LoadResourceStatus.NotExist, "Can not load asset '" + assetName + "'.", userData);
                    return;
                }

                GameObject gameObject = instance as GameObject;
                if (gameObject != null)
                {
                    gameObject.SetActive(true);
                }

                instantiateAssetCallbacks.InstantiateAssetSuccessCallback(assetName, instance, 0f, userData);
            });
        }

        private static UnityEngine.Object Load(string assetName)
        {
            string path = Path.Combine(Path.GetDirectoryName(Application.dataPath), assetName);
            string extension = Path.GetExtension(assetName).ToLowerInvariant();
            UnityEngine.Object asset = null;
            if (extension == ".png" || extension == ".jpg")
            {
                asset = new Texture2D();
            }
            else if (extension == ".asset")
            {
                asset = File.Exists(path) ? BehaviorDesigner.Runtime.ExternalBehavior.Parse(File.ReadAllText(path)) : new BehaviorDesigner.Runtime.ExternalBehavior();
            }
            else if (extension == ".prefab")
            {
                asset = Prefab.Build(assetName);
            }
            else if (File.Exists(path))
            {
                asset = new TextAsset(File.ReadAllText(path));
            }

            if (asset != null)
            {
                asset.name = Path.GetFileNameWithoutExtension(assetName);
            }

            return asset;
        }

        private void Update()
        {
            int count = m_Loaded.Count;
            for (int i = 0; i < count; i++)
            {
                m_Loaded.Dequeue()();
            }
        }
    }
}
