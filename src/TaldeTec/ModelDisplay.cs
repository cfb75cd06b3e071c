/*
 * Maps each supported animation id to a display name and exposes the ids as a list. It plays an
 * animation by firing the Animator trigger named after the id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TaldeTec {
    public class ModelDisplay : MonoBehaviour {
        [SerializeField]
        private Animator _animator;

        [SerializeField]
        private GameObject[] _injections;
        
        private readonly Dictionary<AniNameDefine, string> AniNames = new Dictionary<AniNameDefine, string> {
            {AniNameDefine.Stand, "站立"},
            {AniNameDefine.ScissorsHand, "剪刀手"},
            {AniNameDefine.StandAtAttention, "立正"}
        };
        public bool HasAnimation => _animator != null;
        public List<AniNameDefine> AniList { get; private set; }

        private void Awake() {
            AniList = new List<AniNameDefine>();
            foreach (var ani in AniNames) {
                AniList.Add(ani.Key);
            }
            // Replaces any inspector-assigned Animator with the one on this GameObject, which may
            // be null.
            _animator = GetComponent<Animator>();
            var coll = gameObject.AddComponent<BoxCollider>();
            // Sets the box collider's size to 10 by 10 by 2 in local units.
            coll.size = new Vector3(10, 10, 2);
        }

        public string GetAniName(AniNameDefine define) {
            // An id missing from the dictionary throws KeyNotFoundException.
            return AniNames[define];
        }
        
        public void PlayAni(AniNameDefine aniName) {
            if (_animator != null) {
                // The Animator's trigger names must match the enum member names, for example
                // "ScissorsHand".
                _animator.SetTrigger(aniName.ToString());
            }
        }

        public void StopAni(AniNameDefine aniName) {
        }
    }
}
