/*
 * Plays an intro screen before the AR scene. Init hooks the Next button, starts an async call that
 * marks the user as past their first AR interaction and only logs its outcome, then starts an
 * endless vertical/horizontal image animation. SetARInteraction stores the values later passed to
 * LoadToARSceneService. Next closes this GUI and loads the AR scene.
 */
using System.Collections;
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
   
    public class LandscapeGui : BaseGui
    {
        /// <summary>
        /// 动画图1,准备显示的横图
        /// </summary>
        public Texture2D mAcross;
        
        private UnityEngine.UI.Image mImage;
        
        
        public override void Init()
        {
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(gameObjectRef["Next"]).OnClick += Next_OnClick;
            mImage = gameObjectRef["Image"].GetComponent<UnityEngine.UI.Image>();

            ChangeFirstAR();

            // Starting the coroutine by name lets StopCoroutine with the same string end it, since
            // Unity stops string-started coroutines only by name.
            StartCoroutine("GetAnimation");
        }
        
        /// <summary>
        /// 动画图2，准备显示的竖图
        /// </summary>
        public Texture2D mVertical;
        private string mInteraction;


        /// <summary>
        /// 设置AR互动名称
        /// </summary>
        /// <param name="placeGrade">互动等级</param>
        /// <param name="placeName">景点名称</param>
        public void SetARInteraction(string interaction, int placeGrade, int placeId, string placeName)
        {
            mInteraction = interaction;
            mPlaceGrade = placeGrade;
            mPlaceId = placeId;
            mPlaceName = placeName;
        }

        private int mPlaceGrade;
        private int mPlaceId;
        private string mPlaceName;

        private void Next_OnClick(GameObject obj)
        {
            // Next is ignored until SetARInteraction has supplied a non-null interaction.
            if (mInteraction == null)
                return;

            StopCoroutine("GetAnimation");
            GuiManager.Instance.Close(this);
            ///设置到AR场景
            global::TaldeTec.LoadToARSceneService.Instance.ToArScene(mInteraction, mPlaceGrade, mPlaceId, mPlaceName);
        }
        
        /// <summary>
        /// 动画
        /// </summary>
        IEnumerator GetAnimation()
        {
            // Each cycle lasts 1.5 seconds: the vertical image shows for 0.5 s, then the
            // horizontal one for 1 s.
            while (true)
            {
                UnityUtils.ChangeImageSprite(mImage, mVertical);
                yield return new WaitForSeconds(0.5f);
                UnityUtils.ChangeImageSprite(mImage, mAcross);
                yield return new WaitForSeconds(1f);

            }
        }


        private async void ChangeFirstAR()
        {
            var res = await global::TaldeTec.UserService.Instance.NotFirstAR();
            if (res)
            {
                print("修改不是第一次AR互动成功");
            }
            else
            {
                print("修改不是第一次AR互动失败");

            }
        }
    }
}
