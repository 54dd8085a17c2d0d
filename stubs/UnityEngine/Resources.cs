// Stand-in for the Unity engine (not here): assets in the player's Resources folders. They are
// art, which is not here, so each loads as a blank placeholder of the type asked for.
using System;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
            asset.name = path;
            return asset;
        }

        public static void UnloadUnusedAssets()
        {
        }
    }
}
