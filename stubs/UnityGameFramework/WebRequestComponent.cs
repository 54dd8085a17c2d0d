// Stand-in for the Unity Game Framework (not here): the web request component. It does real HTTP
// (a POST of the form or the bytes) and raises WebRequestSuccess or WebRequestFailure with the
// request's serial id through the event component.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace UnityGameFramework.Runtime
{
    public sealed class WebRequestComponent : GameFrameworkComponent
    {
        private static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private int m_Serial;

        public int AddWebRequest(string webRequestUri, WWWForm wwwForm)
        {
            return AddWebRequest(webRequestUri, wwwForm.data, "application/x-www-form-urlencoded");
        }

        public int AddWebRequest(string webRequestUri, byte[] postData)
        {
            return AddWebRequest(webRequestUri, postData, "application/octet-stream");
        }

        private int AddWebRequest(string webRequestUri, byte[] postData, string contentType)
        {
            int serialId = ++m_Serial;
            EventComponent eventComponent = GameEntry.GetComponent<EventComponent>();
            // Each request starts at once on its own thread-pool task, with no queue or limit on
            // how many run; the real component queues requests for a set number of agents.
            Task.Run(async () =>
            {
                try
                {
                    ByteArrayContent content = new ByteArrayContent(postData);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentType);
                    using (HttpResponseMessage response = await s_Client.PostAsync(webRequestUri, content))
                    {
                        byte[] bytes = await response.Content.ReadAsByteArrayAsync();
                        if (response.IsSuccessStatusCode)
                        {
                            eventComponent.Fire(this, new WebRequestSuccessEventArgs(serialId, webRequestUri, bytes));
                        }
                        else
                        {
                            eventComponent.Fire(this, new WebRequestFailureEventArgs(serialId, webRequestUri, "HTTP " + (int)response.StatusCode));
                        }
                    }
                }
                catch (Exception e)
                {
                    eventComponent.Fire(this, new WebRequestFailureEventArgs(serialId, webRequestUri, e.Message));
                }
            });
            return serialId;
        }
    }
}
