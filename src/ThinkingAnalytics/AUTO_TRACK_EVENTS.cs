using System;

namespace  ThinkingAnalytics
{
    [Flags]
    public enum AUTO_TRACK_EVENTS
    {
        NONE = 0,// 什么都不采集
        APP_START = 1 << 0,// 自动采集 应用启动事件
        APP_END = 1 << 1,// 自动采集 应用退出事件
        APP_CRASH = 1 << 4,// 自动采集 应用崩溃事件 // Android Only // iOS 不支持
        APP_INSTALL = 1 << 5,// 自动采集 应用安装事件   // 初始化时的乐观模式生效 // Android Only
        /// <summary>
        /// ALL is 1 | 2 | 16 | 32 = 51. The values 4 and 8 belong to no member here.
        /// </summary>
        ALL = APP_START | APP_END | APP_CRASH | APP_INSTALL// 自动采集 应用周期事件
    }

}
