// Stand-in for the Unity engine (not here): an animation state machine. Nothing is animated and
// the controllers are art, so a state played lasts one second of game time (Time.time), then the
// animator leaves it.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private string m_State = string.Empty;
        private float m_StateEnd;

        public void Play(string stateName)
        {
            m_State = stateName;
            m_StateEnd = Time.time + 1f;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(Time.time < m_StateEnd ? m_State : string.Empty);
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
