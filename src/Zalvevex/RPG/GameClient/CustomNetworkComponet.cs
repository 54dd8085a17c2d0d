using System.Net.Sockets;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The connection to the game server: GameEntry.Network. Its settings point at this machine
    /// until the version service names the game server.
    /// </summary>
    public class CustomNetworkComponet : GameFrameworkComponent
    {
        [SerializeField]
        private string m_ResourceUrl = "http://127.0.0.1:8080";

        [SerializeField]
        private string m_GameServer = "127.0.0.1";

        [SerializeField]
        private int m_GameServerPort = 9000;

        private TcpClient m_Client;

        /// <summary>
        /// The address of the version service.
        /// </summary>
        public string ResourceUrl
        {
            get
            {
                return m_ResourceUrl;
            }
            set
            {
                m_ResourceUrl = value;
            }
        }

        public string GameServer
        {
            get
            {
                return m_GameServer;
            }
            set
            {
                m_GameServer = value;
            }
        }

        public int GameServerPort
        {
            get
            {
                return m_GameServerPort;
            }
            set
            {
                m_GameServerPort = value;
            }
        }

        /// <summary>
        /// Closes the connection, if there is one.
        /// </summary>
        public void Disconnect()
        {
            if (m_Client != null)
            {
                m_Client.Close();
                m_Client = null;
            }
        }
    }
}
