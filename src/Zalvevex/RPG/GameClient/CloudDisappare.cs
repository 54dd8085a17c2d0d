using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Added by ChapterMap to each piece of a chapter's cloud when the chapter is revealed: the
    /// piece shrinks away over one second, then hides.
    /// </summary>
    public class CloudDisappare : MonoBehaviour
    {
        private const float Duration = 1f;

        private Vector3 m_Scale;
        private float m_Time;

        void Start()
        {
            m_Scale = transform.localScale;
        }

        void Update()
        {
            m_Time += Time.deltaTime;
            transform.localScale = Vector3.Lerp(m_Scale, Vector3.zero, m_Time / Duration);
            if (m_Time >= Duration)
            {
                gameObject.SetActive(false);
                Destroy(this);
            }
        }
    }
}
