using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The waiting flower shown over the screens while requests are out: each request waited on
    /// adds a petal and its reply takes it off; the flower shows while any petal is left.
    /// </summary>
    public class SunFlowerPage : MonoBehaviour
    {
        public static SunFlowerPage instance;

        [SerializeField]
        private GameObject m_Flower;

        private int m_PetalCount;

        private void Awake()
        {
            instance = this;
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        public void AddPetal()
        {
            m_PetalCount++;
            m_Flower.SetActive(true);
        }

        public void ReducePetal()
        {
            if (m_PetalCount > 0)
            {
                m_PetalCount--;
            }

            m_Flower.SetActive(m_PetalCount > 0);
        }
    }
}
