/*
 * Wraps Unity web-request coroutines in awaitable tasks for GET, POST, PUT and DELETE calls
 * against a server base address. Each public method serializes or formats its input, starts a
 * private coroutine through StartCoroutine, and awaits a TaskCompletionSource that the coroutine's
 * callback completes. The coroutines share BaseUrl and Jwt, which Setup fills from a URL helper
 * and the injected SettingService. They also raise the static Begin/End and connection events
 * around every send. Setup must run before any request, or BaseUrl stays unset and requests go to
 * the bare relative path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using uFrame.IOC;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    [Obsolete("使用 RestService 替代它")]
    public class NetworkService : NetworkServiceBase
    {
        /// <summary>
        /// Static, so one subscription covers every instance; each send passes true when the
        /// finished request's responseCode is 0.
        /// </summary>
        public static event Action<bool> HttpGetConnect;
        public static event Action<bool> HttPostConnect;
        public static event Action<bool> HttpPutConnect;
        /// <summary>
        /// Both request events receive the verb name ("Get", "Post", "Put", "Delete") and the full
        /// URL; Begin fires just before sending and End just after the response or failure.
        /// </summary>
        public static event Action<string, string> BeginRequest;
        public static event Action<string, string> EndRequest;
        /// <summary>
        /// Must be injected before Setup runs, because Setup reads its Token.
        /// </summary>
        [Inject] public SettingService SettingService;

        /// <summary>
        /// Assigned at the end of Setup, so it stays null until the first instance is set up and
        /// then points to the most recent one.
        /// </summary>
        public static NetworkService Instance;
        public string BaseUrl { get; set; }
        public string Jwt { get; set; }

        public override void Setup()
        {
            base.Setup();
            BaseUrl = FensaBex.Common.UrlHelper.GetSeverUrl();
            // An empty or null token leaves any earlier Jwt in place, and requests then carry no
            // Authorization header.
            if (!string.IsNullOrEmpty(SettingService.Token))
            {
                Jwt = SettingService.Token;
            }
            Instance = this;
        }

        public async Task<string> Get(string url, string id = null)
        {
            var tcs = new TaskCompletionSource<string>();
            var sendUrl = url;
            if (!string.IsNullOrEmpty(id))
            {
                // For url "api/item" and id "5", the result is "api/item?Id=5"; a null or empty id
                // sends the url unchanged.
                sendUrl = string.Format("{0}?Id={1}", url, id);
            }
            // The callback runs once when the coroutine finishes, with null on a network or HTTP
            // error. If the coroutine is stopped before that, the returned task never completes.
            StartCoroutine(_Get(sendUrl, delegate(string r)
            {
                tcs.SetResult(r);
            }));
            return await tcs.Task;
        }

        /// <summary>
        /// Returns default(T) in three cases: an empty or failed response, a body that fails to
        /// deserialize (logged), or a JSON null. Otherwise returns the Result member of the
        /// response wrapper.
        /// </summary>
        public async Task<T> Get<T>(string url, string id = null)
        {
            var r = await Get(url, id);
            AbpRestResult<T> d = null;
            if (string.IsNullOrEmpty(r))
                return default(T);
            try
            {
                d = JsonConvert.DeserializeObject<AbpRestResult<T>>(r);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            return d == null ? default(T) : d.Result;
        }

        public async Task<string> Get(string url, Dictionary<string, string> getParams)
        {
            var tcs = new TaskCompletionSource<string>();
            var builder = new System.Text.StringBuilder(url);
            //使用构造好的完整url进行get请求
            var first = true;
            // Pairs are joined in dictionary enumeration order without escaping, so {a:1, b:2}
            // gives "url?a=1&b=2". A null or empty dictionary leaves the url as is.
            if (getParams != null && getParams.Count > 0)
            {
                builder.Append("?");
                foreach (var item in getParams)
                {
                    if (!first)
                        builder.Append("&");
                    first = false;
                    builder.Append(item.Key + "=" + item.Value);
                }
            }
            StartCoroutine(_Get(builder.ToString(), delegate(string r)
            {
                tcs.SetResult(r);
            }));
            return await tcs.Task;
        }

        /// <summary>
        /// Unlike the id overload, a null response from a failed request is passed straight to the
        /// deserializer. Newtonsoft rejects a null string with an exception, which is logged here
        /// before default(T) is returned.
        /// </summary>
        public async Task<T> Get<T>(string url, Dictionary<string, string> getParams)
        {
            var r = await Get(url, getParams);
            AbpRestResult<T> d = null;
            try
            {
                d = JsonConvert.DeserializeObject<AbpRestResult<T>>(r);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            return d == null ? default(T) : d.Result;
        }

        /// <summary>
        /// Returns the raw response body, or null when the request fails; the caller does its own
        /// deserialization.
        /// </summary>
        public async Task<string> Post<T>(string url, T postData)
        {
            var tcs = new TaskCompletionSource<string>();
            var dataStr = JsonConvert.SerializeObject(postData);
            StartCoroutine(_Post(url, dataStr, delegate(string r)
            {
                tcs.SetResult(r);
            }));
            return await tcs.Task;
        }

        /// <summary>
        /// The id is appended as a path segment, so "api/item" with "5" becomes "api/item/5". The
        /// result is true only for HTTP 204, so a 200 with a body still yields false.
        /// </summary>
        public async Task<bool> Put<T>(string url, string id, T putData)
        {
            var tcs = new TaskCompletionSource<bool>();
            var url2 = string.Format("{0}/{1}", url, id);
            var data = JsonConvert.SerializeObject(putData);
            StartCoroutine(_Put(url2, data, delegate(bool r)
            {
                tcs.SetResult(r);
            }));
            return await tcs.Task;
        }


        /// <summary>
        /// Builds the address the same way as Put and also reports true only on status 204.
        /// </summary>
        public async Task<bool> Delete(string url, string id)
        {
            var tcs = new TaskCompletionSource<bool>();
            var url2 = string.Format("{0}/{1}", url, id);
            StartCoroutine(_Delete(url2,
                delegate(bool r)
                {
                    tcs.SetResult(r);
                }));
            return await tcs.Task;
        }

        #region 私有方法

        // callback是请求结束时调用的回调函数
        private IEnumerator _Get(string url, Action<string> callback)
        {
            // Plain concatenation adds no separator, so BaseUrl and url together must form a valid
            // address.
            string fullUrl = BaseUrl + url;
            using (UnityWebRequest www = UnityWebRequest.Get(fullUrl))
            {
                // Time.time is scaled game time, so the logged duration follows the time scale.
                var startTime = Time.time;
                if (!string.IsNullOrEmpty(Jwt))
                    www.SetRequestHeader("Authorization", "Bearer " + Jwt);
                if (BeginRequest != null)
                    BeginRequest.Invoke("Get", fullUrl);
                yield return www.SendWebRequest();
                if (EndRequest != null)
                    EndRequest.Invoke("Get", fullUrl);
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.LogWarning(string.Format("Get Url = {0}, Error : {1}, \nHttpCode : {2}", fullUrl, www.error, www.responseCode));
                    if (callback != null)
                        callback(null);
                }
                else
                {
                    Debug.Log(string.Format("Get Url = {0}, 花费时间 = {1}秒, 内容 = {2}", fullUrl, Time.time - startTime, www.downloadHandler.text));
                    if (callback != null)
                        callback(www.downloadHandler.text);
                }
                //网络连接状态变化
                if (HttpGetConnect != null)
                    HttpGetConnect.Invoke(www.responseCode == 0);
            }
        }

        private IEnumerator _Post(string url, string postData, Action<string> callback)
        {
            string fullUrl = BaseUrl + url;
            // The request is created with an empty form body and its upload handler is then
            // replaced. That way the body is sent as the raw UTF-8 JSON bytes with the JSON
            // content type set below.
            using (UnityWebRequest www = UnityWebRequest.Post(fullUrl, string.Empty))
            {
                var startTime = Time.time;
                var postBytes = System.Text.Encoding.UTF8.GetBytes(postData);
                www.uploadHandler = new UploadHandlerRaw(postBytes);
                www.SetRequestHeader("Content-Type", "application/json");
                if (!string.IsNullOrEmpty(Jwt))
                    www.SetRequestHeader("Authorization", "Bearer " + Jwt);
                if (BeginRequest != null)
                    BeginRequest.Invoke("Post", fullUrl);
                yield return www.SendWebRequest();
                if (EndRequest != null)
                    EndRequest.Invoke("Post", fullUrl);
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.LogWarning(string.Format("Post Url = {0}, Error : {1}, \nHttpCode : {2}", fullUrl, www.error, www.responseCode));
                    if (callback != null)
                        callback(null);
                }
                else
                {
                    Debug.Log(string.Format("Post Url = {0}, PostData = {1}, 花费时间 = {2}秒, 内容 = {3}", fullUrl, postData, Time.time - startTime, www.downloadHandler.text));
                    if (callback != null)
                        callback(www.downloadHandler.text);
                }
                //网络连接状态变化
                if (HttPostConnect != null)
                    HttPostConnect.Invoke(www.responseCode == 0);
            }
        }

        /// <summary>
        /// Unlike _Get and _Post, the callback runs on both the success and error paths, and its
        /// flag comes from the status code rather than from the error check.
        /// </summary>
        private IEnumerator _Put(string url, string putData, Action<bool> callback)
        {
            string fullUrl = BaseUrl + url;
            // UnityWebRequest.Put takes the JSON string directly as the body.
            using (UnityWebRequest www = UnityWebRequest.Put(fullUrl, putData))
            {
                var startTime = Time.time;
                www.SetRequestHeader("Content-Type", "application/json");
                if (!string.IsNullOrEmpty(Jwt))
                    www.SetRequestHeader("Authorization", "Bearer " + Jwt);
                Debug.Log("开始put请求：" + fullUrl);
                Debug.Log("putData: " + putData);
                if (BeginRequest != null)
                    BeginRequest.Invoke("Put", fullUrl);
                yield return www.SendWebRequest();
                if (EndRequest != null)
                    EndRequest.Invoke("Put", fullUrl);
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.LogWarning(string.Format("Post Url = {0}, Error : {1}, \nHttpCode : {2}", fullUrl, www.error, www.responseCode));
                }
                else
                {
                    Debug.Log(string.Format("Post Url = {0}, PutData = {1}, 花费时间 = {2}秒, 内容 = {3}", fullUrl, putData, Time.time - startTime, www.downloadHandler.text));
                }
                //网络连接状态变化
                if (HttpPutConnect != null)
                    HttpPutConnect.Invoke(www.responseCode == 0);
                Debug.Log("结束put请求：" + fullUrl);
                // Runs after the connection event, so listeners see the connection state before
                // the awaiting task resumes.
                if (callback != null)
                    callback(www.responseCode == 204);
            }
        }

        private IEnumerator _Delete(string url, Action<bool> callback)
        {
            string fullUrl = BaseUrl + url;
            using (UnityWebRequest www = UnityWebRequest.Delete(fullUrl))
            {
                // UnityWebRequest.Delete creates no download handler by default. This buffer lets
                // the success log read downloadHandler.text.
                www.downloadHandler = new DownloadHandlerBuffer();
                var startTime = Time.time;
                if (!string.IsNullOrEmpty(Jwt))
                    www.SetRequestHeader("Authorization", "Bearer " + Jwt);
                Debug.Log("开始delete请求：" + fullUrl);
                if (BeginRequest != null)
                    BeginRequest.Invoke("Delete", fullUrl);
                yield return www.SendWebRequest();
                if (EndRequest != null)
                    EndRequest.Invoke("Delete", fullUrl);
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.LogWarning(string.Format("Delete Url = {0}, Error : {1}, \nHttpCode : {2}", fullUrl, www.error, www.responseCode));
                }
                else
                {
                    Debug.Log(string.Format("Delete Url = {0}, 花费时间 = {1}秒, 内容 = {2}", fullUrl, Time.time - startTime, www.downloadHandler.text));
                }
                Debug.Log("结束delete请求：" + fullUrl);

                // Reports false for any status other than 204, including network errors.
                if (callback != null)
                    callback(www.responseCode == 204);
            }
        }

        #endregion
    }
}
