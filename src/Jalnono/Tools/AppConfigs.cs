/*
 * A serialized settings asset holding a debug flag and three app credentials, which AppManager
 * loads from Resources under the name AppConfigs.
 */
using UnityEngine;

namespace Jalnono.Tools
{
    /// <summary>
    /// App配置
    /// </summary>
    [CreateAssetMenu(fileName = "AppConfigs", menuName = "Jalnono Tools/AppConfigs", order = 1)]
    public class AppConfigs : ScriptableObject
    {
        public bool Debug;
        public string AppId;
        public string CpId;
        public string AppKey;
    }
}
