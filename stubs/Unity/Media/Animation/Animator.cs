// Stand-in for UnityEngine.Animator / AnimatorStateInfo (Unity engine): the current state and parameters as plain state; a state's length is that of the controller's clip of the same name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string m_Name;
        internal float m_Length;
        internal float m_NormalizedTime;
        internal float m_Speed;
        internal bool m_Loop;

        public bool IsName(string name) { return m_Name == name || (m_Name != null && name != null && name.EndsWith("." + m_Name, StringComparison.Ordinal)); }

        public int shortNameHash { get { return Animator.StringToHash(m_Name ?? ""); } }

        public int fullPathHash { get { return Animator.StringToHash("Base Layer." + (m_Name ?? "")); } }

        public float length { get { return m_Length; } }

        public float normalizedTime { get { return m_NormalizedTime; } }

        public float speed { get { return m_Speed; } }

        public bool loop { get { return m_Loop; } }
    }

    public class Animator : Behaviour
    {
        [SerializeField] RuntimeAnimatorController m_Controller;
        [SerializeField] float m_Speed = 1f;

        string m_State;
        float m_StateStart;     // Time.time when the state began, shifted to honour normalizedTime and speed changes
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        readonly HashSet<string> m_Triggers = new HashSet<string>();

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set
            {
                m_Controller = value;
                m_State = null;
            }
        }

        public float speed
        {
            get { return m_Speed; }
            set
            {
                float elapsed = Elapsed();
                m_Speed = value;
                m_StateStart = Time.time - (m_Speed == 0f ? 0f : elapsed / m_Speed);
            }
        }

        public static int StringToHash(string name)
        {
            // CRC32 of the UTF-8 name.
            uint crc = 0xFFFFFFFF;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return (int)~crc;
        }

        // ---- states ----
        string State
        {
            get
            {
                if (m_State == null && m_Controller != null)
                {
                    // The default state: the controller's first clip.
                    var clips = m_Controller.animationClips;
                    if (clips.Length > 0 && clips[0] != null) Enter(clips[0].name, 0f);
                }
                return m_State;
            }
        }

        void Enter(string state, float normalizedTime)
        {
            m_State = state;
            float length = StateLength(state);
            m_StateStart = Time.time - (m_Speed == 0f ? 0f : normalizedTime * length / m_Speed);
        }

        /// <summary>
        /// Time runs from Time.time even while the animator is disabled, whereas Unity advances an
        /// animator only in its update while enabled.
        /// </summary>
        float Elapsed() { return (Time.time - m_StateStart) * m_Speed; }

        float StateLength(string state)
        {
            var clip = m_Controller == null || state == null ? null : m_Controller.FindClip(state);
            return clip == null ? 1f : clip.length;
        }

        static string ShortName(string stateName)
        {
            int dot = stateName.LastIndexOf('.');
            return dot >= 0 ? stateName.Substring(dot + 1) : stateName;
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (stateName == null) return;
            string state = ShortName(stateName);
            if (m_Controller != null && m_Controller.FindClip(state) == null)
            {
                Debug.LogWarning("Animator.GotoState: State could not be found");
                return;
            }
            if (float.IsNegativeInfinity(normalizedTime)) normalizedTime = 0f;
            Enter(state, normalizedTime);
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration)
        {
            // The transition duration is ignored and the state changes at once, whereas Unity
            // blends into the new state over that duration.
            Play(stateName);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            string state = State;
            float length = StateLength(state);
            var clip = m_Controller == null || state == null ? null : m_Controller.FindClip(state);
            return new AnimatorStateInfo
            {
                m_Name = state,
                m_Length = length,
                m_NormalizedTime = length <= 0f ? 0f : Elapsed() / length,
                m_Speed = m_Speed,
                m_Loop = clip != null && clip.isLooping
            };
        }

        // ---- parameters ----
        public void SetFloat(string name, float value) { m_Floats[name] = value; }

        public float GetFloat(string name)
        {
            float v;
            return m_Floats.TryGetValue(name, out v) ? v : 0f;
        }

        public void SetInteger(string name, int value) { m_Ints[name] = value; }

        public int GetInteger(string name)
        {
            int v;
            return m_Ints.TryGetValue(name, out v) ? v : 0;
        }

        public void SetBool(string name, bool value) { m_Bools[name] = value; }

        public bool GetBool(string name)
        {
            bool v;
            return m_Bools.TryGetValue(name, out v) && v;
        }

        /// <summary>A trigger whose name is a state of the controller moves there (and is used up); otherwise it stays set.</summary>
        public void SetTrigger(string name)
        {
            if (name == null) return;
            if (m_Controller != null && m_Controller.FindClip(name) != null)
            {
                m_Triggers.Remove(name);
                Enter(name, 0f);
                return;
            }
            m_Triggers.Add(name);
        }

        public void ResetTrigger(string name) { m_Triggers.Remove(name); }

    }
}
