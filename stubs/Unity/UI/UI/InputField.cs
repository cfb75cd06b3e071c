// Stand-in for UnityEngine.UI.InputField (Unity UI): editable text with validation, character limit, label/placeholder updates and edit events.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IPointerClickHandler
    {
        public enum ContentType
        {
            Standard = 0,
            Autocorrected = 1,
            IntegerNumber = 2,
            DecimalNumber = 3,
            Alphanumeric = 4,
            Name = 5,
            EmailAddress = 6,
            Password = 7,
            Pin = 8,
            Custom = 9
        }

        public enum InputType
        {
            Standard = 0,
            AutoCorrect = 1,
            Password = 2
        }

        public enum CharacterValidation
        {
            None = 0,
            Integer = 1,
            Decimal = 2,
            Alphanumeric = 3,
            Name = 4,
            EmailAddress = 5
        }

        public enum LineType
        {
            SingleLine = 0,
            MultiLineSubmit = 1,
            MultiLineNewline = 2
        }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] ContentType m_ContentType = ContentType.Standard;
        [SerializeField] InputType m_InputType = InputType.Standard;
        [SerializeField] char m_AsteriskChar = '*';
        [SerializeField] LineType m_LineType = LineType.SingleLine;
        [SerializeField] CharacterValidation m_CharacterValidation = CharacterValidation.None;
        [SerializeField] int m_CharacterLimit;
        [SerializeField] bool m_ReadOnly;
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        OnValidateInput m_OnValidateInput;
        [SerializeField] protected string m_Text = string.Empty;

        bool m_Focused;
        TouchScreenKeyboard m_Keyboard;

        protected InputField() { }

        public Text textComponent
        {
            get { return m_TextComponent; }
            set { m_TextComponent = value; UpdateLabel(); }
        }

        public Graphic placeholder
        {
            get { return m_Placeholder; }
            set { m_Placeholder = value; UpdateLabel(); }
        }

        /// <summary>Setting the text cuts it to characterLimit, drops what the content type doesn't allow, shows it in the
        /// label and fires onValueChanged when it changed.</summary>
        public string text
        {
            get { return m_Text; }
            set { SetText(value, true); }
        }

        public void SetTextWithoutNotify(string input) { SetText(input, false); }

        public bool isFocused { get { return m_Focused; } }

        /// <summary>The on-screen keyboard the field opened when it was last activated (null before that); it stays
        /// after the edit ends, with the status it closed with.</summary>
        public TouchScreenKeyboard touchScreenKeyboard { get { return m_Keyboard; } }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set
            {
                m_CharacterLimit = Math.Max(0, value);
                if (m_CharacterLimit > 0 && m_Text.Length > m_CharacterLimit) text = m_Text.Substring(0, m_CharacterLimit);
            }
        }

        /// <summary>Setting a content type other than Custom sets the validation, line type and input type it stands for.</summary>
        public ContentType contentType
        {
            get { return m_ContentType; }
            set
            {
                m_ContentType = value;
                switch (value)
                {
                    case ContentType.Standard: Apply(CharacterValidation.None, InputType.Standard); break;
                    case ContentType.Autocorrected: Apply(CharacterValidation.None, InputType.AutoCorrect); break;
                    case ContentType.IntegerNumber: Apply(CharacterValidation.Integer, InputType.Standard); m_LineType = LineType.SingleLine; break;
                    case ContentType.DecimalNumber: Apply(CharacterValidation.Decimal, InputType.Standard); m_LineType = LineType.SingleLine; break;
                    case ContentType.Alphanumeric: Apply(CharacterValidation.Alphanumeric, InputType.Standard); m_LineType = LineType.SingleLine; break;
                    case ContentType.Name: Apply(CharacterValidation.Name, InputType.Standard); m_LineType = LineType.SingleLine; break;
                    case ContentType.EmailAddress: Apply(CharacterValidation.EmailAddress, InputType.Standard); m_LineType = LineType.SingleLine; break;
                    case ContentType.Password: Apply(CharacterValidation.None, InputType.Password); m_LineType = LineType.SingleLine; break;
                    case ContentType.Pin: Apply(CharacterValidation.Integer, InputType.Password); m_LineType = LineType.SingleLine; break;
                }
                UpdateLabel();
            }
        }

        void Apply(CharacterValidation validation, InputType input)
        {
            m_CharacterValidation = validation;
            m_InputType = input;
        }

        public LineType lineType { get { return m_LineType; } set { m_LineType = value; } }
        public InputType inputType { get { return m_InputType; } set { m_InputType = value; UpdateLabel(); } }
        public CharacterValidation characterValidation { get { return m_CharacterValidation; } set { m_CharacterValidation = value; } }
        public char asteriskChar { get { return m_AsteriskChar; } set { m_AsteriskChar = value; UpdateLabel(); } }
        public bool readOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; } }
        public bool multiLine { get { return m_LineType != LineType.SingleLine; } }

        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }

        /// <summary>Called for each typed character: returns the character to insert, or '\0' to drop it.</summary>
        public OnValidateInput onValidateInput { get { return m_OnValidateInput; } set { m_OnValidateInput = value; } }

        protected override void OnEnable()
        {
            base.OnEnable();
            UpdateLabel();
        }

        protected override void OnDisable()
        {
            m_Focused = false;
            base.OnDisable();
        }

        void SetText(string value, bool sendCallback)
        {
            value = value ?? string.Empty;
            if (m_CharacterValidation != CharacterValidation.None)
            {
                var kept = new System.Text.StringBuilder();
                foreach (char c in value)
                {
                    char v = Validate(kept.ToString(), kept.Length, c);
                    if (v != 0) kept.Append(v);
                }
                value = kept.ToString();
            }
            if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
            if (m_Text == value) return;
            m_Text = value;
            UpdateLabel();
            if (sendCallback) m_OnValueChanged.Invoke(m_Text);
        }

        /// <summary>Shows the text (or asterisks for a password) in the label, and the placeholder only while empty.</summary>
        void UpdateLabel()
        {
            if (m_Keyboard != null && m_Focused) m_Keyboard.text = m_Text;
            if (m_TextComponent != null)
                m_TextComponent.text = m_InputType == InputType.Password ? new string(m_AsteriskChar, m_Text.Length) : m_Text;
            if (m_Placeholder != null)
                m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
        }

        /// <summary>The built-in check of one character added at pos for the character validation; '\0' rejects it.</summary>
        protected char Validate(string text, int pos, char ch)
        {
            switch (m_CharacterValidation)
            {
                case CharacterValidation.None:
                    return ch;
                case CharacterValidation.Integer:
                    if (ch >= '0' && ch <= '9') return ch;
                    if (ch == '-' && pos == 0 && text.IndexOf('-') < 0) return ch;
                    return '\0';
                case CharacterValidation.Decimal:
                    if (ch >= '0' && ch <= '9') return ch;
                    if (ch == '-' && pos == 0 && text.IndexOf('-') < 0) return ch;
                    if ((ch == '.' || ch == ',') && text.IndexOf('.') < 0 && text.IndexOf(',') < 0) return ch;
                    return '\0';
                case CharacterValidation.Alphanumeric:
                    return char.IsLetterOrDigit(ch) && ch < 128 ? ch : '\0';
                case CharacterValidation.Name:
                    if (char.IsLetter(ch))
                    {
                        // a name's words start with a capital letter
                        bool wordStart = pos == 0 || text[pos - 1] == ' ';
                        return wordStart ? char.ToUpperInvariant(ch) : char.ToLowerInvariant(ch);
                    }
                    if ((ch == ' ' || ch == '\'') && pos > 0 && char.IsLetter(text[pos - 1])) return ch;
                    return '\0';
                case CharacterValidation.EmailAddress:
                    if (ch < 128 && (char.IsLetterOrDigit(ch) || "!#$%&'*+-/=?^_`{|}~.".IndexOf(ch) >= 0)) return ch;
                    if (ch == '@' && text.IndexOf('@') < 0) return ch;
                    return '\0';
            }
            return ch;
        }

        /// <summary>
        /// One character typed on the keyboard at the end of the text: dropped when read-only or at the character limit;
        /// otherwise onValidateInput (or else the built-in validation) decides what goes in, and onValueChanged fires.
        /// A newline in a single-line field (or a multi-line submit field) ends the edit instead. True when it went in.
        /// </summary>
        internal bool TypeCharacter(char c)
        {
            if (m_ReadOnly || !IsInteractable()) return false;
            if (c == '\n' && m_LineType != LineType.MultiLineNewline)
            {
                SubmitFromKeyboard();
                return false;
            }
            if (m_CharacterLimit > 0 && m_Text.Length >= m_CharacterLimit) return false;
            char v;
            if (m_OnValidateInput != null) v = m_OnValidateInput(m_Text, m_Text.Length, c);
            else if (m_CharacterValidation != CharacterValidation.None) v = Validate(m_Text, m_Text.Length, c);
            else v = c;
            if (v == '\0') return false;
            m_Text = m_Text + v;
            UpdateLabel();
            m_OnValueChanged.Invoke(m_Text);
            return true;
        }

        /// <summary>Removes everything, as a select-all and delete on the keyboard: onValueChanged fires if there was text.</summary>
        internal void ClearByKeyboard()
        {
            if (m_ReadOnly || m_Text.Length == 0) return;
            m_Text = string.Empty;
            UpdateLabel();
            m_OnValueChanged.Invoke(m_Text);
        }

        /// <summary>Gives the field the keyboard focus (and the selection).</summary>
        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable()) return;
            if (!m_Focused) m_Keyboard = new TouchScreenKeyboard(m_Text);
            m_Focused = true;
            var es = EventSystem.current;
            if (es != null && es.currentSelectedGameObject != gameObject && !es.alreadySelecting) es.SetSelectedGameObject(gameObject);
        }

        /// <summary>Ends the edit: the focus goes (the keyboard, if still up, counts as having lost it) and onEndEdit fires with the text.</summary>
        public void DeactivateInputField()
        {
            if (!m_Focused) return;
            m_Focused = false;
            if (m_Keyboard != null && m_Keyboard.status == TouchScreenKeyboard.Status.Visible) m_Keyboard.status = TouchScreenKeyboard.Status.LostFocus;
            m_OnEndEdit.Invoke(m_Text);
        }

        /// <summary>The keyboard's Done key: the keyboard closes with Done and the edit ends.</summary>
        internal void SubmitFromKeyboard()
        {
            if (!m_Focused) return;
            if (m_Keyboard != null) m_Keyboard.status = TouchScreenKeyboard.Status.Done;
            DeactivateInputField();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }
    }
}
