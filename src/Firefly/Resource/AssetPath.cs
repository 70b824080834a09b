using UnityEngine;

namespace Firefly.Resource
{
    public static class AssetPath
    {
        /// <summary>
        /// The Lua scripts' folder under the persistent data path, ending in '/'.
        /// </summary>
        public static string LuaPathEx
        {
            get { return Application.persistentDataPath + "/Lua/"; }
        }
    }
}
