/*
 * Displays one chapter entry, with its image, name and locked look, and reports clicks to the list
 * that owns it. UpdateItem must run before any click, since it stores the callback that
 * OnItemClick invokes. It also records ChapterId and ChapterOpen, which the callback reads. The
 * background texture loads asynchronously and is applied in onLoadTextureSuccess.
 */
using UnityEngine;

using GameFramework;
using GameFramework.Resource;


using GameFramework.Event;

namespace Zalvevex.RPG.GameClient
{
    //UI项
    public class TeamChapterItem : MonoBehaviour
    {
        public delegate void TCItemDelegate(TeamChapterItem item);

        [SerializeField]
        public UISprite m_ChapterImage = default(UISprite);

        [SerializeField]
        public UITexture m_ChapterTexture = default(UITexture);
        [SerializeField]
        public UILabel m_ChapterName = default(UILabel); //名称

        public GameEnum.TeamChapterType ChapterType
        {
            get;
            private set;
        }

        public int ChapterId
        {
            get;
            private set;
        }

        public bool ChapterOpen
        {
            get;
            private set;
        }

        private TCItemDelegate m_Delegate = null;

        void Start()
        {

        }

        /// <summary>
        /// The sprite and the texture are each filled only when the prefab has that component; the
        /// texture request carries chapterId so the reply can be matched.
        /// </summary>
        public void UpdateItem(int chapterId, GameEnum.TeamChapterType chapterType, TCItemDelegate tcItemDelegate)
        {
            ChapterId = chapterId;
            m_Delegate = tcItemDelegate;
            ChapterType = chapterType;
            ChapterOpen = UIFunction.CheckChapterOpen(chapterId);

            ChapterModel chapterModel = GameEntry.Model.getModel<ChapterModel>("Chapter", chapterId);
            if (m_ChapterImage != null)
            {
                m_ChapterImage.spriteName = chapterModel.getImage();
            }

            if (m_ChapterTexture != null)
            {
                GameEntry.Resource.LoadAsset("Assets/Main/Texture/Background/" + chapterModel.getImage() + ".png", new LoadAssetCallbacks(onLoadTextureSuccess), chapterId);
            }

            m_ChapterName.text = GameEntry.Localization.GetString(chapterModel.getName());
            // Only hard chapters change look: every child sprite turns grayscale when locked and
            // back to none when open, so a reused item is reset.
            if (ChapterType == GameEnum.TeamChapterType.HardChapter)
            {
                UIBasicSprite.EffectType effectType = ChapterOpen ? UIBasicSprite.EffectType.None : UIBasicSprite.EffectType.Grayscale;
                UISprite[] sprites = transform.GetComponentsInChildren<UISprite>();
                for (int i = 0; i < sprites.Length; i++)
                {
                    sprites[i].effectType = effectType;
                }
            }
        }

        private void onLoadTextureSuccess(string assetName, object asset, float duration, object userData)
        {
            // A load for an item since destroyed or filled with another chapter is dropped.
            if (m_ChapterTexture == null || (int)userData != ChapterId)
            {
                return;
            }
            Texture texture = asset as Texture;
            m_ChapterTexture.mainTexture = texture;
        }

        public void OnItemClick()
        {
            m_Delegate(this);
        }


    }
}
