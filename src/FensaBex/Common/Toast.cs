using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// A short message shown over every screen for a moment ("Toast/Text" under the GuiManager's
    /// PanelUpper layer), e.g. Toast.Instance.ShowMessage("请先登录"). A new message replaces the
    /// one showing and starts the time again. The message is also written to the log.
    /// </summary>
    public class Toast : MonoBehaviour
    {
        /// <summary>
        /// Seconds a message stays up.
        /// </summary>
        public float ShowSeconds = 2f;

        private Text _text;
        private Coroutine _hide;
        private static Toast _instance;

        /// <summary>
        /// The toast object, made on first use under the GuiManager's top layer (or as a root
        /// object kept across scenes when there is no GuiManager yet).
        /// </summary>
        public static Toast Instance
        {
            get
            {
                if (_instance == null)
                    _instance = Create();
                return _instance;
            }
        }

        public void ShowMessage(string message)
        {
            Debug.Log("Toast: " + message);
            _text.text = message;
            transform.SetAsLastSibling();
            gameObject.SetActive(true);
            if (_hide != null)
                StopCoroutine(_hide);
            _hide = StartCoroutine(HideLater());
        }

        /// <summary>
        /// The message for a request that could not reach the server.
        /// </summary>
        public void ConnectFail()
        {
            ShowMessage("网络连接失败，请检查网络");
        }

        private IEnumerator HideLater()
        {
            yield return new WaitForSeconds(ShowSeconds);
            _hide = null;
            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            if (_instance == this)
                _instance = null;
        }

        private static Toast Create()
        {
            var go = new GameObject("Toast");
            Transform parent = null;
            if (GuiManager.Instance != null)
            {
                parent = GuiManager.Instance.transform.Find("PanelUpper");
                if (parent == null)
                    parent = GuiManager.Instance.transform;
            }
            if (parent != null)
                go.transform.SetParent(parent, false);
            else
                DontDestroyOnLoad(go);
            var textGo = new GameObject("Text");
            textGo.transform.SetParent(go.transform, false);
            var toast = go.AddComponent<Toast>();
            toast._text = textGo.AddComponent<Text>();
            go.SetActive(false);
            return toast;
        }
    }
}
