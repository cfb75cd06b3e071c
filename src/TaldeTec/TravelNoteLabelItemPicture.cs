/*
 * Shows a travel note's picture and, when it is clicked, logs the note id that was set through
 * SetNoteId.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using FensaBex.Common;

namespace TaldeTec {
    public class TravelNoteLabelItemPicture : TravelNoteLabelItemPictureBase, IPointerClickHandler {
        public Image NoteImage;
        private int _noteId;

        public void OnPointerClick(PointerEventData eventData) {
            // Id 0, the value before SetNoteId runs, makes a click do nothing.
            if (_noteId == 0) { return; }
            print("点击游记" + _noteId);
        }

        public void SetNoteImage(Texture2D texture) {
            UnityUtils.ChangeImageSprite(NoteImage, texture);
        }

        public void SetNoteId(int id) {
            _noteId = id;
        }
    }
}
