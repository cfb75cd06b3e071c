/*
 * Detail screen for a public place: Init records the Center panel's starting position, and SetArgs
 * passes the place id to the view and offsets that panel by the screen scale.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PublicPlaceDetailGui: BaseGui
    {
        private Text intro;
        private RectTransform textItem;
        private GameObject allIntro;
        private float deltaHeight;

        private RectTransform centerObj;

        private Vector3 firstObjPos;
        public PublicPlaceDetailGui()
        {
        }

        public override void Init()
        {
            base.Init();
           

            var uiRef = GetComponent<GameObjectRef>();

            centerObj = uiRef["Center"].GetComponent<RectTransform>();

            firstObjPos = centerObj.anchoredPosition;

        }



        public override void SetArgs()
        {
            base.SetArgs();

            // Going through ToString accepts an int or a numeric string; anything else makes
            // int.Parse throw.
            var publicpid = int.Parse(args[0].ToString());
            

            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            PublicPlaceDetailInfoView view = gameObjectRef["View"].GetComponent<PublicPlaceDetailInfoView>();
            view._PublicPlaceId = publicpid;

            if (view.PublicPlaceDetailInfo!=null)
            {
                view.PublicPlaceDetailInfo.PublicPlaceId = publicpid;
            }

            // The offset is always downward from the stored start, so repeated calls don't
            // accumulate; e.g. y=200 with screenLocalScale 1.2 gives |200*0.2/2|=20, so y becomes
            // 180.
            centerObj.anchoredPosition = new Vector3(firstObjPos.x,firstObjPos.y- Mathf.Abs(firstObjPos.y*(ScreenUtils.screenLocalScale-1)/2)
                ,0);
        }

        public override void Close()
        {
            base.Close();
            
        }



    }

}
