// Stand-in for the Camera Path Animator plug-in (not here): a path for a camera to follow. The
// path's points are art that is not drawn here, so it keeps only that it was read.
using System.Xml;
using UnityEngine;

public class CameraPath : MonoBehaviour
{
    /// <summary>
    /// Reads the path from the plug-in's XML export.
    /// </summary>
    public void FromXML(XmlDocument xml)
    {
    }
}
