// Stand-in for the Unity Game Framework (not here), as the project extends it: the UI component.
// It opens a screen from its prefab under InstanceRoot, by the game's form id (an int or a
// UIFormId) and a group, and
// closes, finds and updates the open screens. Each form id has a dynamic atlas: the names of the
// icons added to it (nothing is packed or drawn).
using System.Collections.Generic;
using System.IO;
using GameFramework;
using UnityEngine;

namespace UnityGameFramework.Runtime
{
    public sealed class UIComponent : GameFrameworkComponent
    {
        private readonly List<UIForm> m_UIForms = new List<UIForm>();
        private readonly Dictionary<int, UIAtlas> m_Atlases = new Dictionary<int, UIAtlas>();
        private int m_Serial;

        [SerializeField]
        private Transform m_InstanceRoot;

        public Transform InstanceRoot
        {
            get
            {
                return m_InstanceRoot;
            }
        }

        /// <summary>
        /// Opens the screen from its prefab and returns its serial id, or -1 when the prefab
        /// can't be had.
        /// </summary>
        public int OpenUIForm(int uiFormId, string uiFormAssetName, string uiGroupName, object userData = null)
        {
            GameObject instance = Prefab.Build(uiFormAssetName);
            if (instance == null)
            {
                Log.Error("Open UI form '{0}' failure: can not load '{1}'.", uiFormId, uiFormAssetName);
                return -1;
            }

            instance.name = Path.GetFileNameWithoutExtension(uiFormAssetName);
            instance.transform.SetParent(m_InstanceRoot, false);
            UIForm uiForm = instance.AddComponent<UIForm>();
            uiForm.SerialId = ++m_Serial;
            uiForm.UIFormId = uiFormId;
            uiForm.UIFormAssetName = uiFormAssetName;
            uiForm.UIGroupName = uiGroupName;
            m_UIForms.Add(uiForm);
            instance.SetActive(true);
            UIFormLogic logic = uiForm.Logic;
            if (logic != null)
            {
                logic.OnInit(userData);
                logic.OnOpen(userData);
            }

            return uiForm.SerialId;
        }

        public int OpenUIForm(Zalvevex.RPG.GameClient.UIFormId uiFormId, string uiFormAssetName, string uiGroupName, object userData = null)
        {
            return OpenUIForm((int)uiFormId, uiFormAssetName, uiGroupName, userData);
        }

        public bool HasUIForm(Zalvevex.RPG.GameClient.UIFormId uiFormId, string uiGroupName = null)
        {
            return HasUIForm((int)uiFormId, uiGroupName);
        }

        public void CloseUIForm(Zalvevex.RPG.GameClient.UIFormId uiFormId, object userData = null, string uiGroupName = null)
        {
            CloseUIForm((int)uiFormId, userData, uiGroupName);
        }

        public void CloseUIForm(Zalvevex.RPG.GameClient.UIFormId uiFormId, string uiGroupName, bool isShutdown)
        {
            CloseUIForm((int)uiFormId, null, uiGroupName);
        }

        public void makeAtlas(Zalvevex.RPG.GameClient.UIFormId uiFormId)
        {
            makeAtlas((int)uiFormId);
        }

        public bool HasUIForm(int uiFormId, string uiGroupName = null)
        {
            return GetUIForm(uiFormId, uiGroupName) != null;
        }

        /// <summary>
        /// The open screen with that form id, in that group if one is named.
        /// </summary>
        public UIForm GetUIForm(int uiFormId, string uiGroupName = null)
        {
            foreach (UIForm uiForm in m_UIForms)
            {
                if (uiForm.UIFormId == uiFormId && (string.IsNullOrEmpty(uiGroupName) || uiForm.UIGroupName == uiGroupName))
                {
                    return uiForm;
                }
            }

            return null;
        }

        public void CloseUIForm(int uiFormId, object userData, string uiGroupName)
        {
            UIForm uiForm;
            while ((uiForm = GetUIForm(uiFormId, uiGroupName)) != null)
            {
                CloseUIForm(uiForm, userData);
            }
        }

        public void CloseUIForm(int uiFormId, string uiGroupName, bool isShutdown)
        {
            CloseUIForm(uiFormId, null, uiGroupName);
        }

        public void CloseUIForm(UIForm uiForm, object userData = null)
        {
            if (uiForm == null || !m_UIForms.Remove(uiForm))
            {
                return;
            }

            if (uiForm.Logic != null)
            {
                uiForm.Logic.OnClose(userData);
            }

            uiForm.gameObject.SetActive(false);
            Destroy(uiForm.gameObject);
        }

        public void CloseAllUIForm()
        {
            foreach (UIForm uiForm in m_UIForms.ToArray())
            {
                CloseUIForm(uiForm);
            }
        }

        /// <summary>
        /// The dynamic atlas of the form id.
        /// </summary>
        public UIAtlas GetUIFormAtlas(int uiFormId)
        {
            UIAtlas atlas;
            if (!m_Atlases.TryGetValue(uiFormId, out atlas) || atlas == null)
            {
                atlas = createUIAtlas(new GameObject("Atlas " + uiFormId));
                atlas.transform.SetParent(transform, false);
                m_Atlases[uiFormId] = atlas;
            }

            return atlas;
        }

        public UIAtlas createUIAtlas(GameObject owner)
        {
            return owner.AddComponent<UIAtlas>();
        }

        public void AddAtlasIcon(int uiFormId, string iconName)
        {
            AddAtlasIcon(GetUIFormAtlas(uiFormId), iconName);
        }

        public void AddAtlasIcon(UIAtlas atlas, string iconName)
        {
            if (atlas.GetSprite(iconName) == null)
            {
                atlas.spriteList.Add(new UISpriteData { name = iconName });
            }
        }

        /// <summary>
        /// Packs the atlas's icons; with nothing drawn there is nothing to pack.
        /// </summary>
        public void makeAtlas(int uiFormId)
        {
            makeAtlas(GetUIFormAtlas(uiFormId));
        }

        public void makeAtlas(UIAtlas atlas)
        {
        }

        /// <summary>
        /// Shows the icon of that name on the texture widget (a blank placeholder: the art is not
        /// here).
        /// </summary>
        public void SetIconTexture(UITexture texture, string iconName)
        {
            texture.mainTexture = new Texture2D { name = iconName };
        }

        /// <summary>
        /// The framework closes every screen when it shuts down.
        /// </summary>
        private void OnDestroy()
        {
            CloseAllUIForm();
        }

        private void Update()
        {
            foreach (UIForm uiForm in m_UIForms.ToArray())
            {
                if (uiForm.Logic != null && m_UIForms.Contains(uiForm))
                {
                    uiForm.Logic.OnUpdate(Time.deltaTime, Time.deltaTime);
                }
            }
        }
    }
}
