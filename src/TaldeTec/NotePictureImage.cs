/*
 * Shows a travel note picture and logs the note id when clicked. A zero id, the default before
 * SetNoteId, makes the click do nothing.
 */
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FensaBex.Common;
namespace TaldeTec
{
	public class NotePictureImage : NotePictureImageBase, IPointerClickHandler
	{
		
		public Image NoteImage;
		private int _noteId;

		public void SetNoteImage(Texture2D texture)
        {
            UnityUtils.ChangeImageSprite(NoteImage,texture);
        }

        public void SetNoteId(int id)
        {
            _noteId = id;
        }
        public void OnPointerClick(PointerEventData eventData)
        {
			if(_noteId==0) return;
			print($"点击游记{_noteId}");
        }
	}
	
}
