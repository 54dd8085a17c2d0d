// Stand-in for the Unity Game Framework (not here): an open screen: its form id, asset, group and
// script.
using UnityEngine;

namespace UnityGameFramework.Runtime
{
    public sealed class UIForm : MonoBehaviour
    {
        public int SerialId { get; internal set; }

        /// <summary>
        /// The game's id of the screen (its UIFormId).
        /// </summary>
        public int UIFormId { get; internal set; }

        public string UIFormAssetName { get; internal set; }

        public string UIGroupName { get; internal set; }

        public UIFormLogic Logic
        {
            get
            {
                return GetComponent<UIFormLogic>();
            }
        }
    }
}
