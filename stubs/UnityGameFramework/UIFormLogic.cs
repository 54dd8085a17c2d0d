// Stand-in for the Unity Game Framework (not here): the script of a screen, told when the screen
// opens, updates and closes.
using UnityEngine;

namespace UnityGameFramework.Runtime
{
    public abstract class UIFormLogic : MonoBehaviour
    {
        public UIForm UIForm
        {
            get
            {
                return GetComponent<UIForm>();
            }
        }

        protected internal virtual void OnInit(object userData)
        {
        }

        protected internal virtual void OnOpen(object userData)
        {
        }

        protected internal virtual void OnClose(object userData)
        {
        }

        protected internal virtual void OnUpdate(float elapseSeconds, float realElapseSeconds)
        {
        }
    }
}
