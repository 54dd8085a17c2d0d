// Stand-in for the Unity engine (not here): an animation state machine. Nothing is animated, so
// it only keeps the state last played.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private string m_State = string.Empty;

        public void Play(string stateName)
        {
            m_State = stateName;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(m_State);
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string m_Name;

        internal AnimatorStateInfo(string name)
        {
            m_Name = name;
        }

        public bool IsName(string name)
        {
            return m_Name == name;
        }
    }
}
