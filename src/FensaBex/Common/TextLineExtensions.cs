/*
 * Shortens text for UI Text components, either to a fixed character count or to whatever fits the
 * component's height. Line counts are measured by comparing preferredHeight with the height of an
 * empty text. The measuring methods overwrite text.text while they work, so SetLastTextomit, which
 * calls GetMaxLineCount and then GetLineText, leaves the fitted or shortened string in place.
 * GetStrLength and GetStrLengthIndex count characters outside ASCII as width 2.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{

    public static class TextLineExtensions
    {
        /// <summary>
        /// 文本省略
        /// </summary>
        /// <param name="text"></param>
        /// <param name="txt"></param>
        /// <param name="textCount"></param>
        public static void SetTextomit(this Text text, string txt, int textCount)
        {
            if (!string.IsNullOrEmpty(txt))
            {
                if (txt.Length > textCount)
                {
                    // Keeps textCount - 1 characters plus the ellipsis: "abcdefgh" with 5 becomes
                    // "abcd...". Null or empty input leaves the component's text unchanged.
                    text.text = txt.Substring(0, textCount - 1) + "...";
                }
                else
                {
                    text.text = txt;
                }
            }
        }

        /// <summary>
        /// 最后一行文本省略
        /// </summary>
        /// <param name="text"></param>
        /// <param name="txt"></param>
        public static void SetLastTextomit(this Text text, string txt)
        {
            if (!string.IsNullOrEmpty(txt))
            {
                var linecount = text.GetMaxLineCount();
                var lastline = text.GetLineText(txt, linecount);
                // When txt does not fit, the last three fitted characters are replaced by "...".
                // Fitted text shorter than three characters becomes "..." alone.
                if (lastline.Length < txt.Length)
                    text.text = lastline.Substring(0, Mathf.Max(0, lastline.Length - 3)) + "...";
            }
        }

        //获取多行文本    文本行的高度可能和 maxheight对应不上
        public static int GetMaxLineCount(this Text textItem)
        {
            var text = textItem;
            text.text = string.Empty;
            float height = text.preferredHeight;//获取单行高度
            var maxheight = textItem.GetComponent<RectTransform>().sizeDelta.y;
            // Extra lines = remaining height / single-line height / lineSpacing, truncated: line
            // height 20, component height 70 and spacing 1 give 2 + 1 = 3 lines. The text is left
            // empty afterwards.
            var c = (int)((maxheight - height) / height / text.lineSpacing);
            return 1 + c;
        }
        /// <summary>
        /// 获取文本有多少行
        /// </summary>
        /// <param name="textItem"></param>
        /// <param name="txt"></param>
        /// <returns></returns>
        public static int GetLineCount(this Text textItem, string txt)
        {

            var text = textItem;
            text.text = string.Empty;
            float height = text.preferredHeight;//获取单行高度
            text.text = txt;
            // Same formula with txt measured instead of the component height; txt stays in the
            // component afterwards.
            return 1 + (int)((text.preferredHeight - height) / height / text.lineSpacing);
        }
        
        /// <summary>
        /// 获取最后一行文本
        /// </summary>
        /// <param name="textItem"></param>
        /// <param name="text"></param>
        /// <param name="lineCount"></param>
        /// <returns></returns>
        public static string GetLineText(this Text textItem, string text, int lineCount)
        {
            var textc = textItem;
            textc.text = string.Empty;
            float height = textc.preferredHeight;//获取单行高度
            string str = string.Empty;
            for (int i = 0; i < text.Length; i++)
            {
                // Measured before appending, so each character is added only while the text so far
                // spans at most lineCount lines; the loop still runs to the end without breaking.
                int _lineCount = 1 + (int)((textc.preferredHeight - height) / height / textc.lineSpacing);
                if (_lineCount <= lineCount)
                {
                    textc.text += text[i];
                }
            }
            return textc.text;
        }


        public static int GetStrLength(this Text textItem)
        {
            //预处理ASCII表
            ASCIIEncoding n = new ASCIIEncoding();
            //总长度初始为0
            int chrLength = 0;
            //把字符串转为字符数组
            byte[] bytes = n.GetBytes(textItem.text);
            /*逐个检查 当ASCII表中没有时将count+2 有的时候只给将count+1 
            由此得到字符串的输出长度*/
            for (int i = 0; i < bytes.Length; i++)
            {
                // ASCIIEncoding turns each character outside ASCII into '?', byte 63, so those
                // characters count 2: "ab中" gives 1 + 1 + 2 = 4.
                if (bytes[i] == 63)
                {
                    chrLength += 2;
                }
                else
                    chrLength++;
            }
            //返回计算好的长度值
            return chrLength;
        }

        public static int GetStrLengthIndex(this Text textItem,int length)
        {
            //预处理ASCII表
            ASCIIEncoding n = new ASCIIEncoding();
            //总长度初始为0
            int chrLength = 0;
            //把字符串转为字符数组
            byte[] bytes = n.GetBytes(textItem.text);
            /*逐个检查 当ASCII表中没有时将count+2 有的时候只给将count+1 
            由此得到字符串的输出长度*/
            for (int i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] == 63)
                {
                    chrLength += 2;
                }
                else
                    chrLength++;
                // Returns the byte position where the running width first exceeds length: "ab中d"
                // with length 3 reaches 4 at position 2 and returns 2. If the width never exceeds
                // length, the total width is returned instead.
                if (chrLength > length)
                {
                    return i;
                }
            }
            //返回计算好的长度值
            return chrLength;
        }

    }
}
