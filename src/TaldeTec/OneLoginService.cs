/*
 * Signs in against the one-login service by posting a process id and token to a fixed path under
 * the one-login URL, with signed headers. PostOneLogin starts the Post coroutine and waits on a
 * TaskCompletionSource. The coroutine's callback completes it, so the caller gets a Task while the
 * request runs as a coroutine. Post builds the signature, sends the JSON body, and hands the raw
 * response text back to that callback, or null on failure.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    /// <summary>
    /// Signs in through the single-login endpoint. Unlike RestService, it posts to the one-login
    /// URL of UrlHelper's settings and sends signed headers instead of a bearer token.
    /// </summary>
    public class OneLoginService : RestServiceBase
    {
        /// <summary>
        /// Points at this object once Setup has run and stays null until then.
        /// </summary>
        public OneLoginService Instance;
        public OneLoginService()
        {
        }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public override void Loaded()
        {
            base.Loaded();
        }

        /// <summary>
        /// Resolves to a new, empty AbpRestResult&lt;T&gt; in three cases: the request fails, the
        /// body is empty, or the body is not valid JSON for AbpRestResult&lt;T&gt;.
        /// </summary>
        public async Task<AbpRestResult<T>> PostOneLogin<T>(string process_id, string token)
        {
            TaskCompletionSource<AbpRestResult<T>> tcs = new TaskCompletionSource<AbpRestResult<T>>();
            StartCoroutine(Post(process_id, token, (r) =>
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
            // The task completes only when the coroutine invokes the callback, after the web
            // request has finished.
            return await tcs.Task;
        }

        IEnumerator Post(string process_id, string token, Action<string> callback)
        {
            string fullUrl = FensaBex.Common.UrlHelper.GetOneLoginUrl() + "/Services.svc/ST_UDP_USEROP/GetUserProcessWork";
            int nonce = 0;
            // Whole seconds between the local clock and the parsed reference moment, truncated to
            // int. The value is sent as the Timestamp header and also folded into the signature.
            int timestamp = (int)DateTime.Now.Subtract(DateTime.Parse("1970-01-01 08:00:00")).TotalSeconds;
            // The signature source is the hash of each part in this order: nonce, timestamp,
            // process id, token, and the app secret constant. Changing the order or any part
            // changes the signature.
            string sign = HashEncryptHelper.HashEncrypt(nonce.ToString())
                + HashEncryptHelper.HashEncrypt(timestamp.ToString()) 
                + HashEncryptHelper.HashEncrypt((process_id.ToString()))
                + HashEncryptHelper.HashEncrypt(token)
                + HashEncryptHelper.HashEncrypt("YOUR_APP_SECRET");

            // Range with int arguments excludes the upper bound, so the prefix is a six-digit
            // number from 100000 to 999998. It is prepended to the concatenated hashes before they
            // are hashed again.
            int random = UnityEngine.Random.Range(100000, 999999);
            Debug.Log("产生随机数:" + random);
            sign = random + sign;
            string sha2Str = HashEncryptHelper.HashEncrypt(sign);

            // The Sign header carries the result of GetMD5 with UTF-8 encoding applied to that
            // second hash.
            string base64Str = HashEncryptHelper.GetMD5(System.Text.Encoding.UTF8, sha2Str);
            // Left null for the constructor. The JSON body handler is attached below, once the
            // headers are set.
            UploadHandlerRaw uploadHandler = null;
            Data_login data_Login = new Data_login();
            data_Login.process_id = process_id.ToString();
            data_Login.token = token;
            Debug.Log($"process_id={data_Login.process_id} base64Str:{base64Str} {nonce} {timestamp}");
            using (UnityWebRequest www = new UnityWebRequest(fullUrl, "POST", new DownloadHandlerBuffer(), uploadHandler))
            {
                Debug.Log(fullUrl);
                float startTime = Time.time;
                www.SetRequestHeader("Content-Type", "application/json");
                www.SetRequestHeader("Sign", base64Str);
                // Nonce is fixed at 0, the same value that was hashed into the signature.
                www.SetRequestHeader("Nonce", nonce.ToString());
                www.SetRequestHeader("Timestamp", timestamp.ToString());
                www.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data_Login)));


                yield return www.SendWebRequest();
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.LogWarning("POST Url = " + fullUrl + " Error : " + www.error + ", \nHttpCode : " + www.responseCode);
                    // Network and HTTP errors both report null, which PostOneLogin turns into an
                    // empty result.
                    callback?.Invoke(null);
                }
                else
                {
                    Debug.Log("POST Url = " + fullUrl + " 花费时间 = " + (Time.time - startTime) + "秒" + ", 内容 = " + www.downloadHandler.text);
                    callback?.Invoke(www.downloadHandler.text);
                }
            }
        }
    }
}
