using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// 新手教程数据
    /// </summary>
    public class UITutorialData
    {
        public UITutorialData()
        {
        }

        public int TutorialId { get; set; }

        /// <summary>
        /// 遮盖的位置 从id index表获取
        /// </summary>
        /// <value>The position.</value>
        public Vector3 Position{ get; set; }

        /// <summary>
        /// 遮盖的按钮对象
        /// </summary>
        /// <value>The button.</value>
        public GameObject Button{ get; set; }

        /// <summary>
        /// 遮盖的按钮对象
        /// </summary>
        /// <value>The button.</value>
        public GameObject TutorialObj{ get; set; }

        /// <summary>
        /// Flags whether this tutorial step targets a mod.
        /// </summary>
        public bool IsMod { get; set; }
    }
}
