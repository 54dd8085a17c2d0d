// Stand-in for the Unity engine (not here): a component that can be switched on and off;
// OnEnable and OnDisable follow its state while its object is active.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool m_Enabled = true;

        public bool enabled
        {
            get
            {
                return m_Enabled;
            }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }

                m_Enabled = value;
                MonoBehaviour behaviour = this as MonoBehaviour;
                if (behaviour != null && gameObject.activeInHierarchy && behaviour.IsAwake)
                {
                    behaviour.Call(value ? "OnEnable" : "OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get
            {
                return m_Enabled && gameObject.activeInHierarchy;
            }
        }
    }
}
