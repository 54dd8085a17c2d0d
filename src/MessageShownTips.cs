/*
 * Shows a message popup with a one-button or two-button layout. OnOpen stores the caller's
 * callback and closability from the MessageData it receives. Each button reports the player's
 * choice through that callback, then closes form 1035.
 */
using UnityEngine;
using Zalvevex.RPG.GameClient;

public class MessageShownTips:NGUIForm
{
	[SerializeField]
	private UILabel m_LabelMessage;
	[SerializeField]
	private GameObject[] m_ButtonType;
	
	public class MessageData
	{
		public TipsCallBack CallBack;
		public string Message = string.Empty;
		
		public int BtnCount = 1;
		public bool CloseEnable = true;
	}
	
	public delegate void TipsCallBack(bool result);
	
	private TipsCallBack m_CallBack;
	private bool m_CloseEnable;
	
	protected internal override void OnOpen(object userData)
	{
		base.OnOpen(userData);
		
		m_ButtonType[0].SetActive(true);
		m_ButtonType[1].SetActive(false);
		
		MessageData data = userData as MessageData;
		m_LabelMessage.text = data.Message;
		
		if(data.CallBack != null)
		{
			m_CallBack = data.CallBack;
		}
		
		m_CloseEnable = data.CloseEnable;
		
		// BtnCount 1 shows the first layout and 2 shows the second; any other count hides both.
		m_ButtonType[0].SetActive(data.BtnCount == 1);
		m_ButtonType[1].SetActive(data.BtnCount == 2);
	}
	
	protected internal override void OnClose(object userData)
	{
		m_CallBack = null;
		base.OnClose(userData);
	}
	
	public void OnSureClick()
	{
		if(m_CallBack != null) m_CallBack(true);
		OnExit();
	}
	
	public void OnCancleClick()
	{
		// When CloseEnable was false, cancel does nothing: the callback is not called and the form
		// stays open.
		if(!m_CloseEnable) return;
		if(m_CallBack != null) m_CallBack(false);
		OnExit();
	}
	
	public void OnExit()
	{
		GameEntry.UI.CloseUIForm(1035, "Default", true);
	}
}
