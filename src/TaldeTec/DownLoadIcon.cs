using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.Views;

/// <summary>
/// This class is the View class for DownLoadIcon.  Be careful of editing as it will not be replaced after its first generations /// unless you manually delete the file. Do not modify class name of file name.
/// </summary>
namespace TaldeTec {
    public partial class DownLoadIcon : DownLoadIconBase
    {
        /// <summary>
        /// Only makes the GameObject active; the sprite is left as it is.
        /// </summary>
        public void SetIcon()
        {
            this.gameObject.SetActive(true);
        }
        
        private void SetIconAsync(Texture2D texture2d)
        {

            // Uses the full texture with a bottom-left pivot; for a 128x64 texture the rect is
            // 0,0,128,64. A null texture throws.
            Sprite tIcon = UnityEngine.Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), new Vector2(0, 0));
            this.transform.GetComponent<Image>().sprite = tIcon;
            
        }
    }
    
}
