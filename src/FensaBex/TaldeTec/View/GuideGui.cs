/*
 * Guide screen with one button: a click closes this screen first, then opens MainGui
 * asynchronously and calls its Open once loading finishes.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class GuideGui : BaseGui
    {
        public override void Init()
        {
            GameObjectRef gameObjRef = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(gameObjRef["KnowBtn"]).OnClick += KnowBtn_OnClick;
        }

        private async void KnowBtn_OnClick(GameObject obj)
        {
            //关闭指引界面
            GuiManager.Instance.Close(this);
            //开启指引
            MainGui main = await GuiManager.Instance.OpenAsync<MainGui>();
            main.Open();
        }
    }
}
