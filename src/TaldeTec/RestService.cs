/*
 * Sends JSON REST requests to the server base URL and turns each response into an
 * AbpRestResult<T>. Get, GetById, Post, Put and Delete each build a relative URL or body, start
 * the shared _Action coroutine, and await a TaskCompletionSource that its callback completes.
 * _Action prefixes BaseUrl, adds a bearer token when Jwt is set, and reports the raw response
 * text, or null on failure. Setup must run first, with SettingService already injected, because it
 * fills BaseUrl and Jwt.
 */
using Newtonsoft.Json;
using TaldeTec;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using uFrame.IOC;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    public class RestService : RestServiceBase
    {
        public RestService()
        {
        }

        /// <summary>
        /// Raised by _Action after each Get, Post or Put request finishes, with true only when the
        /// response code is 0. Delete raises none of these events.
        /// </summary>
        public event Action<bool> HttpGetConnect;
        public event Action<bool> HttpPostConnect;
        public event Action<bool> HttpPutConnect;
        [Inject]
        public SettingService SettingService { get; set; }
        public override void Setup()
        {
            base.Setup();
            // BaseUrl is read once here. Before Setup it is null, so the concatenation in _Action
            // leaves just the relative url.
            BaseUrl = FensaBex.Common.UrlHelper.GetSeverUrl();
            // A stored token becomes the initial Jwt. An empty one leaves Jwt unset, so requests
            // go out without an Authorization header.
            if (!string.IsNullOrEmpty(SettingService.Token))
            {
                Jwt = SettingService.Token;
            }
        }

        public string BaseUrl { get; set; }
        public string Jwt { set; get; }
        /// <summary>
        /// Sends the id as the single query parameter Id; for example, id 7 gives url?Id=7.
        /// </summary>
        public async Task<AbpRestResult<T>> GetById<T>(string url, int id)
        {
            Dictionary<string, string> getParams = new Dictionary<string, string>();
            getParams.Add("Id", id.ToString());
            return await Get<T>(url, getParams);
        }
        public async Task<AbpRestResult<T>> Get<T>(string url, Dictionary<string, string> getParams = null)
        {
            TaskCompletionSource<AbpRestResult<T>> tcs = new TaskCompletionSource<AbpRestResult<T>>();
            StringBuilder sb = new StringBuilder(url);
            // Controls the separator: for {Id: 5, Name: a} the URL becomes url?Id=5&Name=a, in
            // dictionary enumeration order. Keys and values are appended exactly as given.
            bool first = true;
            // A null or empty dictionary sends the URL unchanged, with no question mark.
            if (getParams != null && getParams.Count > 0)
            {
                sb.Append("?");
                foreach (var pair in getParams)
                {
                    if (!first)
                        sb.Append("&");
                    first = false;

                    sb.Append(pair.Key + "=" + pair.Value);
                }
            }

            StartCoroutine(_Action(sb.ToString(), "Get", null, (r) =>
            {
                // A failed request (null), an empty body and JSON that fails to parse all yield a
                // new, empty AbpRestResult<T>. The returned value therefore does not distinguish
                // these three cases.
                if (string.IsNullOrEmpty(r))
                {
                    tcs.SetResult(new AbpRestResult<T>());
                    return;
                }

                AbpRestResult<T> result;
                try
                {
                    result = JsonConvert.DeserializeObject<AbpRestResult<T>>(r);
                }
                catch (JsonException)
                {
                    result = new AbpRestResult<T>();
                }
                tcs.SetResult(result);
            }));
            return await tcs.Task;
        }
        /// <summary>
        /// postData is sent as the raw body. When it is null or empty, no body is sent at all.
        /// </summary>
        public async Task<AbpRestResult<T>> Post<T>(string url, string postData = null)
        {
            TaskCompletionSource<AbpRestResult<T>> tcs = new TaskCompletionSource<AbpRestResult<T>>();

            StartCoroutine(_Action(url, "Post", postData, (r) =>
            {
                if (string.IsNullOrEmpty(r))
                {
                    tcs.SetResult(new AbpRestResult<T>());
                    return;
                }

                AbpRestResult<T> result;
                try
                {
                    result = JsonConvert.DeserializeObject<AbpRestResult<T>>(r);
                }
                catch (JsonException)
                {
                    result = new AbpRestResult<T>();
                }
                tcs.SetResult(result);
            }));
            return await tcs.Task;
        }
        public async Task<AbpRestResult<T>> Put<T>(string url, string putData)
        {
            TaskCompletionSource<AbpRestResult<T>> tcs = new TaskCompletionSource<AbpRestResult<T>>();

            StartCoroutine(_Action(url, "Put", putData, (r) =>
            {
                if (string.IsNullOrEmpty(r))
                {
                    tcs.SetResult(new AbpRestResult<T>());
                    return;
                }

                AbpRestResult<T> result;
                try
                {
                    result = JsonConvert.DeserializeObject<AbpRestResult<T>>(r);
                }
                catch (JsonException)
                {
                    result = new AbpRestResult<T>();
                }
                tcs.SetResult(result);
            }));
            return await tcs.Task;
        }

        /// <summary>
        /// The id goes into the query string as Id, not into the path or the body.
        /// </summary>
        public async Task<AbpRestResult<T>> Delete<T>(string url, string id)
        {
            TaskCompletionSource<AbpRestResult<T>> tcs = new TaskCompletionSource<AbpRestResult<T>>();
            string newUrl = string.Format("{0}?Id={1}", url, id);
            StartCoroutine(_Action(newUrl, "Delete", null, (r) =>
            {
                if (string.IsNullOrEmpty(r))
                {
                    tcs.SetResult(new AbpRestResult<T>());
                    return;
                }

                AbpRestResult<T> result;
                try
                {
                    result = JsonConvert.DeserializeObject<AbpRestResult<T>>(r);
                }
                catch (JsonException)
                {
                    result = new AbpRestResult<T>();
                }
                tcs.SetResult(result);
            }));
            return await tcs.Task;
        }

        IEnumerator _Action(string url, string httpVerb, string bodyData, Action<string> callback)
        {
            // url must be relative to BaseUrl, because the two are concatenated without adding a
            // separator.
            string fullUrl = BaseUrl + url;
            UploadHandlerRaw uploadHandler = null;
            // Without a body, the request is created with no upload handler.
            if (!string.IsNullOrEmpty(bodyData))
            {
                uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(bodyData));
            }
            using (UnityWebRequest www = new UnityWebRequest(fullUrl, httpVerb, new DownloadHandlerBuffer(), uploadHandler))
            {
                float startTime = Time.time;
                www.SetRequestHeader("Content-Type", "application/json");
                // Jwt is read at send time, so changing it later affects only later requests.
                if (!string.IsNullOrEmpty(Jwt))
                {
                    www.SetRequestHeader("Authorization", "Bearer " + Jwt);
                }

                yield return www.SendWebRequest();
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.LogWarning(httpVerb + " Url = " + fullUrl + ", Error : " + www.error + ", \nHttpCode : " + www.responseCode);
                    // Null tells the caller that the request failed at the network or HTTP level.
                    callback?.Invoke(null);
                }
                else
                {
                    Debug.Log(httpVerb + " Url = " + fullUrl + ", BodyData = " + bodyData + ", 花费时间 = " + (Time.time - startTime) + "秒" + ", 内容 = " + www.downloadHandler.text);
                    callback?.Invoke(www.downloadHandler.text);
                }
                // The events fire after the callback, and only for the three verb strings used by
                // Get, Post and Put.
                switch (httpVerb)
                {
                    case "Get":
                        HttpGetConnect?.Invoke(www.responseCode == 0);
                        break;
                    case "Post":
                        HttpPostConnect?.Invoke(www.responseCode == 0);
                        break;
                    case "Put":
                        HttpPutConnect?.Invoke(www.responseCode == 0);
                        break;
                }
            }
        }
    }
}
