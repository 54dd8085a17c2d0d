/*
 * Asks the version server which game and resource versions apply to this client. It then either
 * asks for a forced update, or applies any new game server host and brings the local resource
 * version list up to date before moving to ProcedureDownload. OnUpdate sends the request once, on
 * the first frame where GameEntry and its network component are available. The web request and
 * version list events subscribed in OnEnter and dropped in OnLeave carry the flow on, and the
 * request's serial id separates its replies from other web requests, including the uploads made by
 * LogErrorToServer.
 */
using System;
using System.Collections.Generic;
using GameFramework.Event;
using GameFramework.Fsm;
using GameFramework.Procedure;
using GameFramework.Resource;
using UnityEngine;
using UnityEngine.Networking;
using UnityGameFramework.Runtime;
using GameFramework;

namespace Zalvevex.RPG.GameClient
{
    public class ProcedureCheckVersion : ProcedureBase
    {
        /// <summary>
        /// Base URL taken from the network component when the request is sent; both the version
        /// query and the log upload are built on it.
        /// </summary>
        private string m_RequestUrl = null;
        /// <summary>
        /// Reset in OnEnter, so each entry sends one request.
        /// </summary>
        private bool m_Requested = false;
        private VersionData m_VersionData = null;
        private IFsm<IProcedureManager> m_Owner = null;
        /// <summary>
        /// Holds UTC ticks when the request starts, then is overwritten with the elapsed whole
        /// seconds once a reply or failure arrives.
        /// </summary>
        private long m_StartTime = 0L;

        private int m_SerializedRequestID = 0;

        protected internal override void OnEnter(IFsm<IProcedureManager> Owner)
        {
            // The CG mask is hidden only when no CG is playing.
            if(!GameEntry.CG.IsPlaying)
                GameEntry.CG.HideMask();
            GameEntry.Event.Subscribe(UnityGameFramework.Runtime.EventId.WebRequestSuccess, OnRequestVersionResponse);
            GameEntry.Event.Subscribe(UnityGameFramework.Runtime.EventId.WebRequestFailure, OnRequestVersionError);
            GameEntry.Event.Subscribe(UnityGameFramework.Runtime.EventId.VersionListUpdateSuccess, OnVersionListUpdateSuccess);
            GameEntry.Event.Subscribe(UnityGameFramework.Runtime.EventId.VersionListUpdateFailure, OnVersionListUpdateFailure);
            m_Owner = Owner;
            m_Requested = false;
            base.OnEnter(Owner);
            GameEntry.Loading.SetTips(GameEntry.LocalComponent.GetString("D_checkresourcedownload"));
        }

        protected internal override void OnUpdate(IFsm<IProcedureManager> Owner, float elapseSeconds,
            float realElapseSeconds)
        {
            if (GameEntry.IsAvailable && GameEntry.Network != null && !m_Requested)
            {
                m_Requested = true;
                m_RequestUrl = GameEntry.Network.ResourceUrl;

                Log.Info(GameEntry.Network.ResourceUrl);
                RequestVersionInfo();
            }

            base.OnUpdate(Owner, elapseSeconds, realElapseSeconds);
        }

        protected internal override void OnLeave(IFsm<IProcedureManager> Owner, bool isShutDown)
        {
            GameEntry.Event.Unsubscribe(UnityGameFramework.Runtime.EventId.WebRequestSuccess, OnRequestVersionResponse);
            GameEntry.Event.Unsubscribe(UnityGameFramework.Runtime.EventId.WebRequestFailure, OnRequestVersionError);
            GameEntry.Event.Unsubscribe(UnityGameFramework.Runtime.EventId.VersionListUpdateSuccess, OnVersionListUpdateSuccess);
            GameEntry.Event.Unsubscribe(UnityGameFramework.Runtime.EventId.VersionListUpdateFailure, OnVersionListUpdateFailure);
            base.OnLeave(Owner, isShutDown);
        }

        private void RequestVersionInfo()
        {
            m_StartTime = DateTime.UtcNow.Ticks;
            string platform = Uri.EscapeDataString(Application.platform.ToString());
            WWWForm form = new WWWForm();
            form.AddField("platform", platform);
            form.AddField("version", Application.version);
            form.AddField("deviceId", CommonUtils.GetUdid());
            form.AddField("country", GameEntry.BI.Country == null? string.Empty : GameEntry.BI.Country);
            // Network type is 1 on a local area network connection and 2 otherwise, including when
            // the network is unreachable.
            form.AddField("network", Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ? 1 : 2);
            // The success and failure handlers compare against this returned serial id.
            m_SerializedRequestID = GameEntry.WebRequest.AddWebRequest(m_RequestUrl + "/gameplatform/version/getVersionInfo", form);
        }
        
        /// <summary>
        /// 日志上传
        /// </summary>        
        public void LogErrorToServer(string errMsg)
        {
            // Uploads go as JSON to /clientLog.php under the request URL, and the failure handler
            // recognises them by this path suffix.
            string url = m_RequestUrl + "/clientLog.php";
            Dictionary<string, string> paramlog = new Dictionary<string, string>();
            paramlog["deviceId"] = CommonUtils.GetUdid();
            paramlog["ip"] = "127.0.0.1";
            paramlog["version"] = Application.version;
            paramlog["platform"] = Application.platform.ToString();
            paramlog["m_requestUrl"] = string.IsNullOrEmpty(m_RequestUrl) ? "Empty" : m_RequestUrl;
            // Nick and user id are added only when user data exists.
            if(GameEntry.Data != null && GameEntry.Data.User != null)
            {
                paramlog["nick"] = GameEntry.Data.User.Nick;
                paramlog["userId"] = GameEntry.Data.User.UserId;
            }
            paramlog["msg"] = errMsg;

            NiceJson.JsonObject paramjson = new NiceJson.JsonObject();

            // Each key and value is copied into the JSON object as a string, and the text is
            // encoded with the platform's default encoding.
            List<string> keys = new List<string>(paramlog.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                paramjson.Add(keys[i], paramlog[keys[i]]);
            }
            byte[] msg = System.Text.Encoding.Default.GetBytes(paramjson.ToJsonString());
            GameEntry.WebRequest.AddWebRequest(url, msg);
        }

        /// <summary>
        /// Handles the version reply: it logs the timing, uploads the raw body, parses it and picks
        /// the next step. The serial id check drops replies to other requests, such as log uploads.
        /// </summary>
        private void OnRequestVersionResponse(object sender, GameEventArgs e)
        {
            WebRequestSuccessEventArgs ne = e as WebRequestSuccessEventArgs;

            if (ne == null)
            {
                Log.Error("empty response: ne == null");
                return;
            }

            if (ne.SerialId != m_SerializedRequestID)
            {
                return;
            }
            // Ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole seconds; for
            // example, 25,000,000 ticks gives 2.
            m_StartTime = (DateTime.UtcNow.Ticks - m_StartTime)/10000000;
           GameEntry.BI.SendLog(BIComponent.BISteps.VersionInfoResponse, 
                new Dictionary<string, string>(){
               {"deviceUniqueIdentifier",SystemInfo.deviceUniqueIdentifier},
               {"udid",CommonUtils.GetUdid()},
               {"country",GameEntry.BI.Country},
               { "status","success"}},
               m_StartTime);
           string msg = System.Text.Encoding.Default.GetString(ne.GetWebResponseBytes());

           LogErrorToServer(msg);
            Debug.Log(System.Text.Encoding.Default.GetString(ne.GetWebResponseBytes()));
            m_VersionData = Utility.Json.ToObject<VersionData>(ne.GetWebResponseBytes());
            // A reply that does not parse shows a network error, and confirming it restarts the
            // game.
            if (m_VersionData == null)
            {
                GameEntry.LocalComponent.ShowMessageTips(GameEntry.LocalComponent.GetString("D_UI_Net_Wrong"), 
                    1, 
                    (clickedConfirm) => { GameEntry.Restart(); });
                Log.Error("empty response");
                return;
            }

            Log.Info("Resource version:" + m_VersionData.LATESTINTERNALRESOURCEVERSION);
            // A non-empty host in the reply replaces the game server host and port.
            if (m_VersionData.GAMESERVERHOST != string.Empty)
            {
                GameEntry.Network.GameServer = m_VersionData.GAMESERVERHOST;
                GameEntry.Network.GameServerPort = m_VersionData.GAMESERVERPORT;
            }

            // A forced update returns here, so no resource step runs.
            if (m_VersionData.NEEDFORCEUPDATE)
            {
                GameEntry.LocalComponent.ShowMessageTips(GameEntry.LocalComponent.GetString("D_UI_Need_Force_Update"), 
                    1,
                    ForceUpdateSureCallBack);
                return;
            }
            // The prefix is DOWNLOADURL/res/{version name}/{platform}. For example, game version
            // 1.2.0 with resource version 15 on Android gives .../res/1_2_0_15/android.
            GameEntry.Resource.UpdatePrefixUri = Utility.Path.GetCombinePath(m_VersionData.DOWNLOADURL, "res", GetResourceVersionName(), GetPlatform());
            CheckVersionListResult checkResult = GameEntry.Resource.CheckVersionList(m_VersionData.LATESTINTERNALRESOURCEVERSION);
            // Any result other than Updated downloads the version list using the reply's lengths
            // and hashes. Its success event then leads to ProcedureDownload, so both paths end
            // there.
            if (checkResult != CheckVersionListResult.Updated)
            {
                GameEntry.Resource.UpdateVersionList(m_VersionData.LENGTH, m_VersionData.HASHCODE,m_VersionData.ZIPLENGTH,m_VersionData.ZIPHASHCODE);
            }
            else
            {
                ChangeState<ProcedureDownload>(m_Owner);
            }
        }

        private void OnRequestVersionError(object sender, GameEventArgs e)
        {
            WebRequestFailureEventArgs ne = e as WebRequestFailureEventArgs;
            if (ne == null)
            {
                return;
            }
            // Failures of other requests are only forwarded to the log upload, not shown to the
            // player; a failed log upload is not forwarded again.
            if (ne.SerialId != m_SerializedRequestID)
            {
                string msg = ne.ErrorMessage;
                if (!ne.WebRequestUri.EndsWith("/clientLog.php"))
                {
                    LogErrorToServer(msg);
                }
                return;
            }
            // Only a failure of this procedure's own request is timed, reported with status fail
            // and the error message, and shown to the player with a restart on confirm.
            m_StartTime = (DateTime.UtcNow.Ticks - m_StartTime) / 10000000;
            GameEntry.BI.SendLog(BIComponent.BISteps.VersionInfoResponse,
               new Dictionary<string, string>() {
               {"deviceUniqueIdentifier",SystemInfo.deviceUniqueIdentifier},
               {"udid",CommonUtils.GetUdid()},
               {"country",GameEntry.BI.Country},
               { "status","fail"},
               {"message",ne.ErrorMessage}}, m_StartTime);
            Log.Error("Request resource version failed with error message '{0}'.", ne.ErrorMessage);
            GameEntry.LocalComponent.ShowMessageTips(GameEntry.LocalComponent.GetString("D_UI_Net_Wrong"), 1, (clickedConfirm) => { GameEntry.Restart(); });
        }

        private void OnVersionListUpdateSuccess(object sender, GameEventArgs e)
        {
            ChangeState<ProcedureDownload>(m_Owner);
        }

        private void OnVersionListUpdateFailure(object sender, GameEventArgs e)
        {
            // The restart prompt is shown before the failure details are logged.
            GameEntry.LocalComponent.ShowMessageTips(GameEntry.LocalComponent.GetString("D_UI_Net_Wrong"), 1,
                (clickedConfirm) => { GameEntry.Restart(); });
            VersionListUpdateFailureEventArgs ne = e as VersionListUpdateFailureEventArgs;
            Log.Error("Can not download latest resource version list from '{0}' with error message '{1}'.", ne.DownloadUri, ne.ErrorMessage);
        }

        private string GetResourceVersionName()
        {
            // Dots become underscores and the internal resource version is appended, e.g. 1.2.0
            // and 15 give 1_2_0_15.
            string appVersion = m_VersionData.APPLICABLEGAMEVERSION.Replace(".", "_");
            int internalResourceVersion = m_VersionData.LATESTINTERNALRESOURCEVERSION;
            return  appVersion + "_" + internalResourceVersion;
        }

        private string GetPlatform()
        {
            // Platforms not listed here give an empty string for the prefix's platform part.
            switch (Application.platform)
            {
                case RuntimePlatform.WindowsEditor:
                case RuntimePlatform.WindowsPlayer:
                    return "windows";

                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.OSXPlayer:
                    return "osx";

                case RuntimePlatform.IPhonePlayer:
                    return "ios";

                case RuntimePlatform.Android:
                    return "android";

                case RuntimePlatform.WSAPlayerX86:
                case RuntimePlatform.WSAPlayerX64:
                case RuntimePlatform.WSAPlayerARM:
                    return "winstore";

                default:
                    return string.Empty;
            }
        }
        private void ForceUpdateSureCallBack(bool clickedConfirm)
        {            
            // The application shuts down whether or not JumpToGooglePlay succeeds.
            if (!PromotionSDKAndroidCaller.JumpToGooglePlay())
            {
                GameEntry.ShutDown();
            }
            GameEntry.ShutDown();
        }
    }
}
