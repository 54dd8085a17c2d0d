// Stand-in for the Game Framework's resource callbacks (the framework's core library is not here).
namespace GameFramework.Resource
{
    public delegate void LoadAssetSuccessCallback(string assetName, object asset, float duration, object userData);

    /// <summary>
    /// What to call when an asset has loaded.
    /// </summary>
    public sealed class LoadAssetCallbacks
    {
        public LoadAssetCallbacks(LoadAssetSuccessCallback loadAssetSuccessCallback)
        {
            LoadAssetSuccessCallback = loadAssetSuccessCallback;
        }

        public LoadAssetSuccessCallback LoadAssetSuccessCallback { get; private set; }
    }
}
