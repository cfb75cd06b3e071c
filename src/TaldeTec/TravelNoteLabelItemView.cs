using UnityEngine;

namespace TaldeTec
{
	public class TravelNoteLabelItemView : TravelNoteLabelItemViewBase
	{
		/// <summary>
		/// This method is called when NotePicture is changed in the view model for the TravelNoteLabelItemView
		/// </summary>
		public override void NotePictureChanged(Texture2D arg1)
		{
		    TravelNoteLabelItemPicture.SetNoteImage(arg1);
		}

		/// <summary>
		/// This method is called when NoteId is changed in the view model for the TravelNoteLabelItemView
		/// </summary>
		public override void NoteIdChanged(int arg1)
		{
		    TravelNoteLabelItemPicture.SetNoteId(arg1);
		}
	}
}
