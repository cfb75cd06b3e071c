/*
 * Award bag panel. Init must run before Content is read, as it looks up the content container and
 * binds the "all" button, which opens AllAwardGui.
 */
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.TaldeTec.View;
using FensaBex.Common;

namespace TaldeTec
{
    public class AwardKnapsackGui : uFrameComponent
    {
        public RectTransform Content { get; private set; }
       
        public void Init()
        {
             var refs = GetComponent<GameObjectRef>();
            

             Content = refs["Content"].GetComponent<RectTransform>();
             
             EventTriggerListener.Get(refs["AllBtn"]).OnClick += AllBtn_OnClick;
        }

        private void AllBtn_OnClick(GameObject obj)
        {
            print("全部奖励");
            GuiManager.Instance.Open<AllAwardGui>();
        }
    }
}
