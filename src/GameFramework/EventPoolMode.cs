using System;

namespace GameFramework
{
    /// <summary>
    /// 事件池模式。
    /// </summary>
    [Flags]
    internal enum EventPoolMode
    {
        /// <summary>
        /// 默认事件池。
        /// </summary>
        Default = 0,

        /// <summary>
        /// 允许没有事件处理函数。
        /// </summary>
        AllowNoHandler = 1,

        /// <summary>
        /// 允许多个事件处理函数。
        /// </summary>
        AllowMultiHandler = 2,

        /// <summary>
        /// 允许重复事件处理函数。
        /// </summary>
        AllowDuplicateHandler = 4
    }
}
