/*
 * Serializable record of the resource version, lengths and hash codes of the content and its zip,
 * a download URL and the game server address; its strings default to empty.
 */
namespace Zalvevex.RPG.GameClient
{
    [System.Serializable]
    public class VersionData
    {
        public int LATESTINTERNALRESOURCEVERSION;
        public int LENGTH;
        public int HASHCODE;
        public int ZIPLENGTH;
        public int ZIPHASHCODE;
        public string APPLICABLEGAMEVERSION = string.Empty;
        public bool NEEDFORCEUPDATE;

        public string DOWNLOADURL = string.Empty;
        public string GAMESERVERHOST = string.Empty;
        public int GAMESERVERPORT;
        public bool CHINA;
    }
}
