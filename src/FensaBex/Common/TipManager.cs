/*
 * Builds the prompt's objects in code on the first access of Instance and keeps one instance in a
 * static field; OnDestroy clears that field, so the next access builds a new prompt. ShowPop fills
 * the texts and stores the two actions. The buttons call Answer, which clears both actions and
 * hides the prompt before it runs the chosen one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// A yes/no prompt over every screen ("TipPop" under the GuiManager's PanelUpper layer, with
    /// "Content", "OkBtn" and "CancelBtn"). ShowPop sets the texts and the two actions; either
    /// button closes the prompt and then runs its action. A second ShowPop replaces the first.
    /// </summary>
    public class TipManager : MonoBehaviour
    {
        private Text _content;
        private Text _okText;
        private Text _cancelText;
        private Action _onOk;
        private Action _onCancel;
        private static TipManager _instance;

        public static TipManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = Create();
                return _instance;
            }
        }

        public void ShowPop(string message, string okText, string cancelText, Action onOk, Action onCancel)
        {
            Debug.Log("TipManager: " + message);
            _content.text = message;
            _okText.text = okText;
            _cancelText.text = cancelText;
            _onOk = onOk;
            _onCancel = onCancel;
            // Moved to the last sibling so it draws above the other objects under the same parent.
            transform.SetAsLastSibling();
            gameObject.SetActive(true);
        }

        private void Answer(bool ok)
        {
            // Hiding and clearing come first, so the action may call ShowPop again and that new
            // prompt stays up with its new actions.
            var action = ok ? _onOk : _onCancel;
            _onOk = null;
            _onCancel = null;
            gameObject.SetActive(false);
            if (action != null)
                action();
        }

        private void OnDestroy()
        {
            if (_instance == this)
                _instance = null;
        }

        private static TipManager Create()
        {
            var go = new GameObject("TipPop");
            // With no GuiManager the prompt becomes a root object kept across scene loads. With a
            // GuiManager that has no PanelUpper child, it goes directly under the manager.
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
            var tip = go.AddComponent<TipManager>();
            tip._content = AddChild(go, "Content").AddComponent<Text>();
            // The lambdas capture tip, the new component, so each button answers on the prompt it
            // belongs to.
            tip._okText = AddButton(go, "OkBtn", () => tip.Answer(true));
            tip._cancelText = AddButton(go, "CancelBtn", () => tip.Answer(false));
            go.SetActive(false);
            return tip;
        }

        private static GameObject AddChild(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        private static Text AddButton(GameObject parent, string name, Action click)
        {
            var btnGo = AddChild(parent, name);
            btnGo.AddComponent<Image>();
            var button = btnGo.AddComponent<Button>();
            button.onClick.AddListener(() => click());
            return AddChild(btnGo, "Text").AddComponent<Text>();
        }
    }
}
