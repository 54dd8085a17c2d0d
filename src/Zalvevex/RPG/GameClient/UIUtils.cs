using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Helpers shared by the screens.
    /// </summary>
    public static class UIUtils
    {
        /// <summary>
        /// Images of the player's heroes that the shared hero icon atlas holds.
        /// </summary>
        public static List<string> HeroImageNameList = new List<string>();

        /// <summary>
        /// The shared atlas of the player's hero portraits.
        /// </summary>
        public static UIAtlas uiAtlas;

        /// <summary>
        /// The camera of the 3D scene (the object named "SceneCamera"), or null when the scene
        /// has none.
        /// </summary>
        public static GameObject SceneCamera
        {
            get
            {
                return GameObject.Find("SceneCamera");
            }
        }

        /// <summary>
        /// The camera of the screens (the object named "UICamera").
        /// </summary>
        public static GameObject uiCamera
        {
            get
            {
                return GameObject.Find("UICamera");
            }
        }

        /// <summary>
        /// Stops the scene's camera while a screen covers the scene.
        /// </summary>
        public static void HideSceneCamera()
        {
            if (SceneCamera != null)
            {
                SceneCamera.GetComponent<Camera>().enabled = false;
            }
        }

        public static void ShowSceneCamera()
        {
            if (SceneCamera != null)
            {
                SceneCamera.GetComponent<Camera>().enabled = true;
            }
        }

        /// <summary>
        /// A copy of the template beside it, named name.
        /// </summary>
        public static GameObject CloneGameObject(GameObject template, string name)
        {
            GameObject clone = NGUITools.AddChild(template.transform.parent.gameObject, template);
            clone.name = name;
            return clone;
        }

        /// <summary>
        /// Plays a story (a row of the "story" sheet): its behaviour tree runs on an object of its
        /// own, which goes when the tree ends; then callBack is called.
        /// </summary>
        public static void ShowStoryDialog(int storyId, Action callBack)
        {
            StoryModel story = GameEntry.Model.getModel<StoryModel>("story", storyId);
            string assetName = "Assets/Main/BahaviorTrees/StoryBehaviors/" + story.BehaviorTree + ".asset";
            GameEntry.Resource.LoadAsset(assetName, new GameFramework.Resource.LoadAssetCallbacks((name, asset, duration, userData) =>
            {
                GameObject behaviorObject = new GameObject("BehaviorObject_" + name);
                BehaviorDesigner.Runtime.BehaviorTree behaviorTree = behaviorObject.AddComponent<BehaviorDesigner.Runtime.BehaviorTree>();
                behaviorTree.ExternalBehavior = (BehaviorDesigner.Runtime.ExternalBehavior)asset;
                behaviorTree.OnBehaviorEnd += () =>
                {
                    GameObject.Destroy(behaviorObject);
                    callBack();
                };
            }));
        }

        /// <summary>
        /// Builds the shared atlas from the portrait of each of the player's heroes: its skin's
        /// image, or its group's awakened or default skin's image when the skin has no row.
        /// </summary>
        public static void createHeroAtlas()
        {
            resetHeroAtlas();
            if (uiAtlas == null)
            {
                uiAtlas = GameEntry.UI.createUIAtlas(new GameObject("HeroAtlas"));
            }

            foreach (HeroData hero in GameEntry.Data.User.Heroes)
            {
                SkinModel skin = GameEntry.Model.getModel<SkinModel>("Skin", hero.SkinId);
                HeroModel model = GameEntry.Model.getModel<HeroModel>("Hero", hero.Tid);
                if (skin == null && model != null)
                {
                    HeroCommonModel common = GameEntry.Model.getModel<HeroCommonModel>("HeroCommon", model.getGroup());
                    if (common != null)
                    {
                        skin = GameEntry.Model.getModel<SkinModel>("Skin", int.Parse(hero.Awake ? common.SkinAwake : common.SkinDefault));
                    }
                }

                if (skin != null && !HeroImageNameList.Contains(skin.Image))
                {
                    HeroImageNameList.Add(skin.Image);
                    GameEntry.UI.AddAtlasIcon(uiAtlas, skin.Image);
                }
            }

            GameEntry.UI.makeAtlas(uiAtlas);
        }

        /// <summary>
        /// Raises evt with arg, when anything has subscribed to it.
        /// </summary>
        public static void SafePostEvent<T>(Action<T> evt, T arg)
        {
            if (evt != null)
            {
                evt(arg);
            }
        }

        /// <summary>
        /// Empties the hero icon cache, so that it is built again for the next player.
        /// </summary>
        public static void resetHeroAtlas()
        {
            HeroImageNameList.Clear();
            if (uiAtlas != null)
            {
                uiAtlas.spriteList.Clear();
            }
        }
    }
}
