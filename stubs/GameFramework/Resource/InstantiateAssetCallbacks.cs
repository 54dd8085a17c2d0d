// Stand-in for the Game Framework's resource callbacks (the framework's core library is not here).
namespace GameFramework.Resource
{
    public delegate void InstantiateAssetSuccessCallback(string assetName, object instance, float duration, object userData);

    public delegate void InstantiateAssetFailureCallback(string assetName, LoadResourceStatus status, string errorMessage, object userData);

    /// <summary>
    /// What to call when an asset has been instantiated, or could not be. A load here is one step,
    /// so the update and dependency callbacks are never called.
    /// </summary>
    public sealed class InstantiateAssetCallbacks
    {
        public InstantiateAssetCallbacks(InstantiateAssetSuccessCallback instantiateAssetSuccessCallback, InstantiateAssetFailureCallback instantiateAssetFailureCallback, object instantiateAssetUpdateCallback, object instantiateAssetDependencyAssetCallback)
        {
            InstantiateAssetSuccessCallback = instantiateAssetSuccessCallback;
            InstantiateAssetFailureCallback = instantiateAssetFailureCallback;
        }

        public InstantiateAssetSuccessCallback InstantiateAssetSuccessCallback { get; private set; }

        public InstantiateAssetFailureCallback InstantiateAssetFailureCallback { get; private set; }
    }
}
