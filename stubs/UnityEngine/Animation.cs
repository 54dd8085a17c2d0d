// Stand-in for the Unity engine (not here): the legacy animation player of a model. Nothing is
// animated and the clips are art, so each clip lasts one second of game time (Time.time): a clip
// queued to follow the others starts when the one playing ends, and the last one keeps playing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private const float ClipLength = 1f;

        private readonly List<string> m_Queue = new List<string>();
        private string m_Clip = string.Empty;
        private float m_ClipEnd;

        public bool Play(string animation)
        {
            m_Queue.Clear();
            Start(animation);
            return true;
        }

        public void PlayQueued(string animation, QueueMode queue)
        {
            Advance();
            if (queue == QueueMode.PlayNow || m_Clip.Length == 0)
            {
                Start(animation);
            }
            else
            {
                m_Queue.Add(animation);
            }
        }

        public bool IsPlaying(string name)
        {
            Advance();
            return m_Clip == name;
        }

        private void Start(string animation)
        {
            m_Clip = animation;
            m_ClipEnd = Time.time + ClipLength;
        }

        /// <summary>
        /// Moves on to the queued clips whose turn has come.
        /// </summary>
        private void Advance()
        {
            while (m_Queue.Count > 0 && Time.time >= m_ClipEnd)
            {
                float end = m_ClipEnd;
                Start(m_Queue[0]);
                m_ClipEnd = end + ClipLength;
                m_Queue.RemoveAt(0);
            }
        }
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2,
    }
}
