using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Small component whose one job is DestroyItem, which destroys its own object.
    /// </summary>
    public class BaseItem : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void DestroyItem()
        {
            Destroy(gameObject);
        }

    }
}
