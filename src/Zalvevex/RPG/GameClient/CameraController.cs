using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The battle camera: its core transform rests where the stage's CameraControllerData puts it,
    /// camera paths move the core away and ResetCoreTransform puts it back; shakes jog the camera
    /// around the core for a while.
    /// </summary>
    public class CameraController : MonoBehaviour
    {
        private static CameraController s_Instance;

        private CameraControllerData m_Data;
        private float m_ShakeTime;
        private Vector3 m_ShakeStrength;
        private Vector3 m_CameraRest;

        public static CameraController instance
        {
            get
            {
                return s_Instance;
            }
        }

        /// <summary>
        /// The camera moved with the core: a child of this object.
        /// </summary>
        public Camera targetCamera { get; private set; }

        public Transform coreTransform
        {
            get
            {
                return transform;
            }
        }

        /// <summary>
        /// Whether the player may turn the camera by dragging.
        /// </summary>
        public bool rotateInputEnable { get; set; }

        private void Awake()
        {
            s_Instance = this;
            rotateInputEnable = true;
            targetCamera = GetComponentInChildren<Camera>(true);
        }

        private void OnDestroy()
        {
            if (s_Instance == this)
            {
                s_Instance = null;
            }
        }

        public void SetData(CameraControllerData data)
        {
            m_Data = data;
            ResetCoreTransform();
        }

        /// <summary>
        /// Puts the core back at the stage's rest pose.
        /// </summary>
        public void ResetCoreTransform()
        {
            if (m_Data == null)
            {
                return;
            }

            coreTransform.position = m_Data.transform.position;
            coreTransform.eulerAngles = m_Data.transform.eulerAngles;
        }

        /// <summary>
        /// Shakes along dir for time seconds.
        /// </summary>
        public void ShakeCamera(float time, Vector3 dir, int vibrato, float randomness)
        {
            StartShake(time, dir);
        }

        /// <summary>
        /// Shakes in every direction by strength for time seconds.
        /// </summary>
        public void ShakeCamera(float time, float strength, int vibrato, float randomness)
        {
            StartShake(time, Vector3.one * strength);
        }

        private void StartShake(float time, Vector3 strength)
        {
            if (targetCamera == null)
            {
                return;
            }

            if (m_ShakeTime <= 0f)
            {
                m_CameraRest = targetCamera.transform.localPosition;
            }

            m_ShakeTime = time;
            m_ShakeStrength = strength;
        }

        private void Update()
        {
            if (m_ShakeTime <= 0f)
            {
                return;
            }

            m_ShakeTime -= Time.deltaTime;
            if (m_ShakeTime <= 0f)
            {
                targetCamera.transform.localPosition = m_CameraRest;
                return;
            }

            targetCamera.transform.localPosition = m_CameraRest + new Vector3(
                m_ShakeStrength.x * Random.Range(-1f, 1f),
                m_ShakeStrength.y * Random.Range(-1f, 1f),
                m_ShakeStrength.z * Random.Range(-1f, 1f));
        }
    }
}
