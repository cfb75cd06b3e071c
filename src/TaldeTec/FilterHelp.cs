/*
 * Loads a comma-separated word list from StreamingAssets once at start and exposes it through a
 * static Instance. FilterWord masks each listed word with asterisks, and OnValueChanged reports
 * whether a text contains any listed word. Until the coroutine has loaded the list, or if it never
 * loads, both methods treat the text as clean.
 */
using UnityEngine;
using System.Collections;

namespace TaldeTec
{
    public class FilterHelp : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Start, so it stays null until this component's first frame.
        /// </summary>
        public static FilterHelp Instance;

        string[] SentiWords;

        IEnumerator LoadWWW()
        {
            WWW www;
            if (Application.platform == RuntimePlatform.Android)
            {
                www = new WWW(Application.streamingAssetsPath + "/SensitiveWords1.txt");
            }
            else
            {
                www = new WWW("file://" + Application.streamingAssetsPath + "/SensitiveWords1.txt");
            }
            yield return www;
            if (!www.Equals(string.Empty) && !www.Equals(null))
            {
                // A trailing comma or ",," in the file yields empty entries, which both methods
                // below skip.
                SentiWords = www.text.Split(',');
            }
        }

        void Start()
        {
            Instance = this;
            StartCoroutine("LoadWWW");
        }

        /// <summary>
        /// Words are applied in list order and all occurrences are replaced; with list {"ab","b"},
        /// "abcb" becomes "**c*" after "ab" and then "b" are masked.
        /// </summary>
        public string FilterWord(string word)
        {
            if (SentiWords == null)
            {
                return word;
            }
            foreach (string wd in SentiWords)
            {
                if (word.Contains(wd) && !wd.Equals(string.Empty))
                {
                    // Counts UTF-16 chars, so the mask has one asterisk per char, not per visible
                    // glyph.
                    int length = wd.ToCharArray().Length;
                    string P = string.Empty;
                    for (int i = 0; i < length; i++)
                    {
                        P += "*";
                    }
                    word = word.Replace(wd, P);
                }
            }
            return word;
        }

        /// <summary>
        /// Returns true on the first listed word found; the text itself is not changed.
        /// </summary>
        public bool OnValueChanged(string t)
        {
            if (SentiWords == null)
            {
                return false;
            }
            print("..........");

            foreach (string wd in SentiWords)
            {
                if (t.Contains(wd) && !wd.Equals(string.Empty))
                {
                    Debug.Log("包含敏感词汇:" + wd + ",需要进行替换");
                    return true;
                }
            }
            return false;
        }
    }
}
