using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Marks where a stage's battle camera stands (the "CameraPos" object of the stage): its
    /// position and rotation are the camera's rest pose for that stage.
    /// </summary>
    public class CameraControllerData : MonoBehaviour
    {
    }
}
