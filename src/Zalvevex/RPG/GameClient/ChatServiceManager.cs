/*
 * Turns portrait orientation into a chat mode. FixedUpdate watches for orientation changes. In
 * portrait it shows the chat UI root, squeezes every non-chat camera into a landscape-shaped strip
 * at the top and asks the SDK for messages; landscape undoes all of that. Start runs init, which
 * locks autorotation to landscape and measures the screen. The LoadingComplete event then runs
 * start, which may unlock portrait and sets the static instance and the localized labels.
 * OnRefreshChatList turns a JSON array into chat item widgets.
 */
using UnityEngine;
using System;
using GameFramework;
using NiceJson;

namespace Zalvevex.RPG.GameClient
{
public class ChatServiceManager : MonoBehaviour
{
	public UIWidget background;
    public UIButton sendBtn;
    public UITable chatItemRoot;
    public UnityEngine.GameObject myPref;
    public UnityEngine.GameObject otherPref;
    public UIScrollView view;
	public UnityEngine.GameObject uiRoot;
	public UIInput m_InputField;
	[SerializeField]private UnityEngine.GameObject[] m_TitleTabs;
	[SerializeField]private UILabel m_LabelSent;

	private GameEnum.ChatType m_ChatType = GameEnum.ChatType.World;
	private bool m_Chating = false;
	/// <summary>
	/// Starts at the enum's default value, so the first FixedUpdate sees a change unless the
	/// orientation equals that default.
	/// </summary>
	private UnityEngine.ScreenOrientation oldOrientantion;
	private float whRatio;
	private float scrollViewOrigY;
	private UnityEngine.GameObject chatItem;
	private GameObject UIRoot;

	[SerializeField] private UIAtlas m_Atlas;

	public bool getChating()
	{
		return m_Chating;
	}

    public static ChatServiceManager instance
	{
		get;
		private set;
	}
	public int width{
		get;set;
	}
	public int height{
		get;set;
	}

	private void init(){
		GameEntry.Event.Subscribe(EventId.LoadingComplete, onLoadingComplete);
		UnityEngine.Screen.autorotateToLandscapeLeft = true;
		UnityEngine.Screen.autorotateToLandscapeRight = true;
		UnityEngine.Screen.autorotateToPortrait = false;
		UnityEngine.Screen.autorotateToPortraitUpsideDown = false;
		// width is always the longer screen side and height the shorter, whatever the orientation
		// when init runs.
		width = UnityEngine.Screen.width>UnityEngine.Screen.height?UnityEngine.Screen.width:UnityEngine.Screen.height;
		height = UnityEngine.Screen.width>UnityEngine.Screen.height?UnityEngine.Screen.height:UnityEngine.Screen.width;
		whRatio = width*1f/height;
		 scrollViewOrigY = this.view.transform.localPosition.y;
	}

	public void start()
	{
		m_Atlas = GameEntry.UI.createUIAtlas(gameObject);

		// Portrait, and so chat mode, can only be reached when this feature switch is on.
		if(GameEntry.FunctionOn.FunOn("1001"))
		{
			UnityEngine.Screen.autorotateToPortrait = true;
			UnityEngine.Screen.autorotateToPortraitUpsideDown = true;
		}
		instance = this;
		m_InputField.transform.FindChild("Label").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_UI_Chat_Putin");
		// Expects at least four title tabs, each with a child named name.
		m_TitleTabs[0].transform.FindChild("name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_UI_Chat_World");
		m_TitleTabs[1].transform.FindChild("name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_UI_Chat_Alliance");
		m_TitleTabs[2].transform.FindChild("name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_UI_Chat_Team");
		m_TitleTabs[3].transform.FindChild("name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_UI_Chat_System");
		m_LabelSent.text = GameEntry.Localization.GetString("D_UI_Chat_send");
    }

	public void stop(){

		UnityEngine.Screen.autorotateToPortrait = false;
		UnityEngine.Screen.autorotateToPortraitUpsideDown = false;
		UnityEngine.Screen.orientation = UnityEngine.ScreenOrientation.LandscapeLeft;

	}

	public void OnRefreshChatList(string chatData , bool isAdd)
	{
        // A full refresh clears the existing items; an append keeps them.
        if(!isAdd)
        {
            chatItemRoot.transform.DestroyChildren();
        }
		JsonArray list = JsonNode.ParseJsonString(chatData) as JsonArray;
		this.view.UpdatePosition();
		for(int i = 0 ; i < list.Count; i++)
		{
			JsonObject jo = list[i] as JsonObject;
			string id = jo["ID"];
			// Messages from shielded users are skipped entirely.
			if(GameEntry.Data.User.UserShiled(id))
				continue;

            ChatItem item;
			if(id == GameEntry.Data.User.UserId)
			{
                item = NGUITools.AddChild(chatItemRoot.gameObject, myPref).GetComponent<ChatItem>();
			}
			else
			{
				item = NGUITools.AddChild(chatItemRoot.gameObject, otherPref).GetComponent<ChatItem>();
			}
			item.UpdateItem(m_Atlas, jo);
		}
		// The atlas is rebuilt once, after every item has been given it.
		GameEntry.UI.makeAtlas(m_Atlas);
		this.chatItemRoot.Reposition();
        this.view.ResetPositionToBottom();
    }

	public void onCustomInputAction(string data)
	{
    }

	private void onLoadingComplete(object sender, GameFramework.GameFrameworkEventArgs e)
	{
		start();
	}

	private void Awake()
	{
		// The chat UI root stays hidden until the device is turned to portrait.
		UIRoot = this.transform.Find("UI Root").gameObject;
		UIRoot.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		init();
	}

	void OnDestroy()
	{
		// Pairs with the subscription made in init.
		GameEntry.Event.Unsubscribe(EventId.LoadingComplete, onLoadingComplete);
	}


	public void OnClick()
    {
		// Sends the current input text, then clears the field and drops focus.
		SDKController.GetInstance().SendChatMessage(m_InputField.value);
        m_InputField.Set(string.Empty, true);
        m_InputField.isSelected = false;
	}

	void FixedUpdate ()
    {
		if(UnityEngine.Screen.orientation != oldOrientantion)
		{
            Log.Info("Screen.orientation != oldOrientantion");
			//竖版
			if(UnityEngine.Screen.orientation == UnityEngine.ScreenOrientation.Portrait || UnityEngine.Screen.orientation== UnityEngine.ScreenOrientation.PortraitUpsideDown)
            {
				UIRoot.SetActive(true);
				GameEntry.UI.InstanceRoot.GetComponent<UIRoot>().fitWidth = false;
				UnityEngine.Debug.Log("Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown");
				UnityEngine.Camera[] cams = UnityEngine.Camera.allCameras;

				// For example, 1920x1080 gives a whRatio of 1.778, a strip height of 607.5 px and
				// a screenYNum of 0.684. The cameras then draw in the top 31.6% of the portrait
				// screen at 16:9, and the background height becomes (int)(1136*0.684) = 776.
				float screenSizeHeight = height/whRatio;
				float screenYNum = (width-screenSizeHeight)/width;

				var aimRect = new UnityEngine.Rect(0f,screenYNum,1f,screenSizeHeight/width);

				for(int i = 0; i < cams.Length; i++)
				{
                    // Cameras whose object name starts with Chat- keep their current viewport.
                    if(!cams[i].gameObject.name.StartsWith("Chat-"))
					    cams[i].rect = aimRect;
				}
                background.height = (int)(1136 * screenYNum);

				//获取聊天信息
				GameFramework.Log.Warning("-----GetChatMessageGetChatMessageGetChatMessage");
				SDKController.GetInstance().GetChatMessage();

				m_Chating = true;

			}
			else if(UnityEngine.Screen.orientation == UnityEngine.ScreenOrientation.LandscapeLeft || UnityEngine.Screen.orientation== UnityEngine.ScreenOrientation.LandscapeRight)
			{
				UIRoot.SetActive(false);
				GameEntry.UI.InstanceRoot.GetComponent<UIRoot>().fitWidth = true;
				UnityEngine.Debug.Log("Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight");
				UnityEngine.Camera[] cams = UnityEngine.Camera.allCameras;
				for(int i = 0; i < cams.Length; i++)
					cams[i].rect = new UnityEngine.Rect(0f,0f,1f,1f);

				

				this.m_InputField.isSelected = false;


				m_Chating = false;

			}

			// This is only updated after a change is handled, so each branch runs once per
			// rotation.
			oldOrientantion = UnityEngine.Screen.orientation;
		}
	}

}
}
