using System.Net.Sockets;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The connection to the game server: GameEntry.Network.
    /// </summary>
    public class CustomNetworkComponet : GameFrameworkComponent
    {
        private TcpClient m_Client;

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
