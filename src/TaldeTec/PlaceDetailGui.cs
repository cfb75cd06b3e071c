/*
 * Shows the details of one place. Init binds the view to a view model and starts loading a header
 * into the Header slot. Open pushes the place id from its arguments into the view, and Close
 * switches music back to the map background and clears the view.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;


namespace TaldeTec
{
    public class PlaceDetailGui : BaseGui
    {
       public PlaceDetailInfoView View;

        public PlaceDetailGui()
        {
        }

        public override void Init()
        {
            base.Init();
            View.ViewModelObject = uFrame.Kernel.uFrameKernel.Container.Resolve<PlaceDetailInfoController>().Create("PlaceInfo");
            var uiRef = GetComponent<GameObjectRef>();
            OpenUiGameobject(uiRef);
        }

        /// <summary>
        /// This is async void, so Init returns before the header exists, and View.Header is set
        /// only once creation completes.
        /// </summary>
        private async void OpenUiGameobject(GameObjectRef refs)
        {
            GuiHeader head = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            head.Init(this, string.Empty, GuiHeader.BackType.Normal);
            View.Header = head;
        }

        private void SetPlaceId(int placeId)
        {
            View.PlaceDetailInfo.PlaceId = placeId;
            View.ExecutePlaceIdChange();
            View.InitDataAsync(placeId);
        }

        public override void Open()
        {
            base.Open();

            if (args.Length > 0)
            {
                var placeId = (int)args[0];

                // A zero id is ignored, leaving the view unchanged.
                if (placeId == 0)
                    return;
                SetPlaceId(placeId);
            }

            
           
        }


        public override void Close()
        {
            AudioManager.Instance.PlayMusic("Mapbackground", true, true).mAudioSource.loop = true;
            base.Close();
            View.Clear();

        }
    }
}
