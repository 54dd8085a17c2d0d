/*
 * Abstract base for data passed to UI forms, carrying one flag, ShouldOpenImmediately, which
 * starts false and can be freely read and written.
 */
using UnityEngine;

/// <summary>
/// 弹窗 参数基类
/// </summary>

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// UIPopupWindow 参数类
    /// </summary>
    public abstract class UIFormBaseUserData
    {
        private bool m_ShouldOpenImmediately = false;

        protected UIFormBaseUserData()
        {
        }

        public bool ShouldOpenImmediately
        {
            get { return m_ShouldOpenImmediately; }
            set { m_ShouldOpenImmediately = value; }
        }
    }
}
