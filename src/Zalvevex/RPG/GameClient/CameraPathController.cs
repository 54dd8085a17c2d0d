/*
 * Builds a camera-path object on demand. Create checks its arguments, spawns a new GameObject
 * carrying this controller and starts an asynchronous load of either a path prefab or an XML
 * description. When the load finishes, the callback builds or finds the CameraPath and
 * CameraPathAnimator and points the animator at the target transform without auto-play. Only then
 * does it hand the controller to the caller's CreateCallBack, so the caller gets nothing back from
 * Create and must wait for the callback.
 */
using GameFramework;
using GameFramework.Resource;
using System.Xml;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
public class CameraPathController : MonoBehaviour {

    public const string CameraPrefabPath = "Assets/Main/CameraPath/";
    public const string CameraXMLPath = "Assets/Art/CameraPath/";
    public const string CameraStoryPath = "Assets/Main/Prefabs/Story/CameraPath/";

    private CameraPath _cameraPath;
    private CameraPathAnimator _cameraPathAnimator;
    private Transform _target;
    private CreateCallBack _callBack;

    public CameraPath cameraPath
    {
        get { return _cameraPath; }
    }

    public CameraPathAnimator cameraPathAnimator
    {
        get { return _cameraPathAnimator; }
    }

    public enum LoadType
    {
        Prefab,
        ArtXML,
        Story,
    }

    public delegate void CreateCallBack(CameraPathController instance);

    /// <summary>
    /// Invalid arguments log an error and return before any GameObject is made, so the callback is
    /// never invoked.
    /// </summary>
    public static void Create(string dataFileName, Transform target, CreateCallBack callBack, LoadType loadType = LoadType.Prefab)
    {
        if (string.IsNullOrEmpty(dataFileName))
        {
            Log.Error("CameraPathController.Create   dataFileName is invalid");
            return;
        }
        if (target == null)
        {
            Log.Error("CameraPathController.Create   target is invalid");
            return;
        }
        if (callBack == null)
        {
            Log.Error("CameraPathController.Create   callBack is invalid");
            return;
        }

        GameObject gameObj = new GameObject();
        gameObj.name = "CameraPath_" + dataFileName;
        CameraPathController instance = gameObj.AddComponent<CameraPathController>();
        instance._callBack = callBack;
        instance._target = target;
        // Prefab and Story differ only in folder and both expect a .prefab, while ArtXML expects
        // an .xml text asset.
        switch (loadType)
        {
            case LoadType.Prefab:
                instance.LoadPrefab(CameraPrefabPath + dataFileName + ".prefab");
                break;
            case LoadType.Story:
                instance.LoadPrefab(CameraStoryPath + dataFileName + ".prefab");
                break;
            case LoadType.ArtXML:
                instance.LoadXMLData(CameraXMLPath + dataFileName + ".xml");
                break;
            default:
                Debug.LogError("you should case " + loadType);
                break;
        }
    }

    void LoadPrefab(string path)
    {
        // Without GameEntry the object still exists but no load starts, so the callback never
        // fires.
        if (GameEntry.IsAvailable)
        {
            GameEntry.Resource.LoadAsset(path, new LoadAssetCallbacks(LoadPrefabCallback));
        }
        else
        {
            Debug.LogError("GameEntry.IsAvailable is false");
        }
    }

    void LoadPrefabCallback(string assetName, object asset, float duration, object userData)
    {
        // Unity's overloaded equality makes this true when the controller's object was destroyed
        // before the load returned.
        if (gameObject == null)
        {
            return;
        }
        GameObject cameraPathObj = GameObject.Instantiate(asset as GameObject);
        cameraPathObj.name = "CameraPathData";
        // Parenting with a zeroed local transform places the path data at the controller object's
        // own position and orientation.
        cameraPathObj.transform.parent = transform;
        cameraPathObj.transform.localPosition = Vector3.zero;
        cameraPathObj.transform.localEulerAngles = Vector3.zero;
        cameraPathObj.transform.localScale = Vector3.one;
        _cameraPath = cameraPathObj.GetComponent<CameraPath>();
        _cameraPathAnimator = cameraPathObj.GetComponent<CameraPathAnimator>();
        // The animator is left not normalised and not playing on start, with _target as its
        // animation object, so the caller decides when to play.
        _cameraPathAnimator.normalised = false;
        _cameraPathAnimator.playOnStart = false;
        _cameraPathAnimator.animationObject = _target;
        _cameraPathAnimator.enabled = true;

        if (_callBack == null)
        {
            Log.Error("LoadPrefabCallback success , but CreateCallBack is null");
        }
        else
        {
            // Runs synchronously inside the load callback, once the animator is set up.
            _callBack(this);
        }
    }

    void LoadXMLData(string path)
    {
        if (GameEntry.IsAvailable)
        {
            GameEntry.Resource.LoadAsset(path, new LoadAssetCallbacks(LoadXMLCallback));
        }
        else
        {
            Debug.LogError("GameEntry.IsAvailable is false");
        }
    }

    private void LoadXMLCallback(string assetName, object asset, float duration, object userData)
    {
        if (gameObject == null)
        {
            return;
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml((asset as TextAsset).text);
        // Unlike the prefab route, the components are added to this controller's own object and
        // filled from the parsed XML.
        _cameraPath = gameObject.AddComponent<CameraPath>();
        _cameraPathAnimator = gameObject.AddComponent<CameraPathAnimator>();
        _cameraPath.FromXML(xmlDoc);
        _cameraPathAnimator.normalised = false;
        _cameraPathAnimator.playOnStart = false;
        _cameraPathAnimator.animationObject = _target;
        _cameraPathAnimator.enabled = true;

        if (_callBack == null)
        {
            Log.Error("LoadXMLCallback success , but CreateCallBack is null");
        }
        else
        {
            _callBack(this);
        }
    }
}
}
