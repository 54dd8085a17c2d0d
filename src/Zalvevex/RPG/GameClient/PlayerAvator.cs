using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// A player's portrait: the image of the avatar (a "headshow" row) that the player chose.
    /// </summary>
    public class PlayerAvator : MonoBehaviour
    {
        /// <summary>
        /// Portrait images by avatar id, looked up once.
        /// </summary>
        private static readonly Dictionary<int, string> s_Images = new Dictionary<int, string>();

        [SerializeField]
        private UISprite m_Icon;

        /// <summary>
        /// Shows the avatar's image. autoPlayer and rotation animate the portrait, which has no
        /// animation here.
        /// </summary>
        public void SetAvator(int modId, string userId = "", bool autoPlayer = true, bool rotation = true)
        {
            string image;
            if (!s_Images.TryGetValue(modId, out image))
            {
                HeadShowModel model = GameEntry.Model.getModel<HeadShowModel>("headshow", modId);
                image = model == null ? string.Empty : model.Image;
                s_Images[modId] = image;
            }

            m_Icon.spriteName = image;
        }

        public static void ResetCache()
        {
            s_Images.Clear();
        }
    }
}
