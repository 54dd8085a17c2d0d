// Stand-in for the chat service inside the native platform SDK bridge (the device's SDKs are not
// here). It keeps the messages sent to it, per channel (world, system, each team and each
// alliance), with their sender's data, and gives a channel's messages back to the chat screens in
// the next frame, as the native side calls back: a channel asked for, whole, and each new message
// of the channel last asked for, added. The chat window (ChatController) gets them, and the
// split-screen chat (ChatServiceManager) the world's while it shows.
using System.Collections.Generic;
using GameEnum;
using Zalvevex.RPG.GameClient;
using JsonArray = System.Text.Json.Nodes.JsonArray;
using JsonObject = System.Text.Json.Nodes.JsonObject;

public partial class SDKController
{
    private readonly Dictionary<string, List<JsonObject>> m_ChatChannels = new Dictionary<string, List<JsonObject>>();

    private string m_ShownChannel = string.Empty;

    private int m_ChatMessageCount;

    private string m_ChatSession;

    private bool m_RetryWaiting;

    private const float RetrySeconds = 5f;

    /// <summary>
    /// Asks the game server for a chat session (CreateChatSessionHandler takes the reply).
    /// </summary>
    public void CreateSession()
    {
        GameEntry.Network.Send<CSCreateChatSession>("chat.create.session", new CSCreateChatSession());
    }

    /// <summary>
    /// Signs in to the chat service with the session the game server issued.
    /// </summary>
    public void CreateChatSession(string session, long expire)
    {
        m_ChatSession = session;
        UnityEngine.Debug.Log("[SDK] chat session " + session + ", expires " + expire);
    }

    /// <summary>
    /// No session was issued: asks for one again after RetrySeconds of game time, as a retrying
    /// service does, with at most one retry waiting.
    /// </summary>
    public void TryCreateSession()
    {
        m_ChatSession = null;
        if (m_RetryWaiting)
        {
            return;
        }

        m_RetryWaiting = true;
        SDKReceiver.Post(() =>
        {
            m_RetryWaiting = false;
            CreateSession();
        }, RetrySeconds);
    }

    public void SendChatMessage(string message)
    {
        SendToChannel("World", ChatType.World, message);
    }

    public void SendTeamChatMessage(string teamId, string message)
    {
        SendToChannel("Team:" + teamId, ChatType.Team, message);
    }

    public void SendAllianceChatMessage(string allianceId, string message)
    {
        SendToChannel("Alliance:" + allianceId, ChatType.Alliance, message);
    }

    /// <summary>
    /// The system channel's messages, added to the world's view.
    /// </summary>
    public void GetSystemMessage()
    {
        GiveBack(ChatMessages("System"), true, ChatType.World);
    }

    public void GetChatMessage()
    {
        m_ShownChannel = "World";
        GiveBack(ChatMessages("World"), false, ChatType.World);
    }

    public void GetTeamChatMessage(string teamId)
    {
        m_ShownChannel = "Team:" + teamId;
        GiveBack(ChatMessages(m_ShownChannel), false, ChatType.Team);
    }

    public void GetAllianceChatMessage(string allianceId)
    {
        m_ShownChannel = "Alliance:" + allianceId;
        GiveBack(ChatMessages(m_ShownChannel), false, ChatType.Alliance);
    }

    private List<JsonObject> ChatMessages(string channel)
    {
        List<JsonObject> messages;
        if (!m_ChatChannels.TryGetValue(channel, out messages))
        {
            messages = new List<JsonObject>();
            m_ChatChannels.Add(channel, messages);
        }

        return messages;
    }

    /// <summary>
    /// Keeps the message with its sender's data, and shows it where its channel is shown.
    /// </summary>
    private void SendToChannel(string channel, ChatType chatType, string message)
    {
        UserData user = GameEntry.Data.User;
        JsonObject chat = new JsonObject
        {
            ["ID"] = user.UserId,
            ["Name"] = user.Nick,
            ["Level"] = user.UserLevel,
            ["ModId"] = user.ModId,
            ["CountryFlag"] = user.Country,
            ["Language"] = GameEntry.Translate.getSystemLanguage(),
            ["Message"] = message,
            ["MessageId"] = (++m_ChatMessageCount).ToString(),
        };
        ChatMessages(channel).Add(chat);
        if (channel == m_ShownChannel)
        {
            GiveBack(new List<JsonObject> { chat }, true, chatType);
        }
    }

    private static void GiveBack(List<JsonObject> messages, bool isAdd, ChatType chatType)
    {
        JsonArray list = new JsonArray();
        foreach (JsonObject message in messages)
        {
            list.Add(message.DeepClone());
        }

        string chatData = list.ToJsonString();
        SDKReceiver.Post(() =>
        {
            if (ChatController.Instance != null)
            {
                ChatController.Instance.OnRefreshChatList(chatData, isAdd, chatType);
            }

            if (chatType == ChatType.World && ChatServiceManager.instance != null && ChatServiceManager.instance.getChating())
            {
                ChatServiceManager.instance.OnRefreshChatList(chatData, isAdd);
            }
        });
    }
}
