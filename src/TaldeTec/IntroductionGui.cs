/*
 * Landing page for the scenic area's introduction, wiring three buttons found through
 * GameObjectRef to the video, VR scene and play-introduction pages. The video button first awaits
 * the area data from ScenicSpotService, resolved from the uFrame container, and then opens
 * VideoGui with its VideoUrl. The other two buttons open their pages with no arguments.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    public class IntroductionGui : BaseGui
    {
        public IntroductionGui()
        {
        }

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["VideoBtn"]).OnClick += Video_OnClick;
            EventTriggerListener.Get(refs["ArBtn"]).OnClick += VrScene_OnClick;
            EventTriggerListener.Get(refs["PlayIntroBtn"]).OnClick += PlayIntro_OnClick;
        }

        private async void Video_OnClick(GameObject obj)
        {
            print("Video_OnClick");
            // VideoGui plays args[0]: the scenic area's video.
            var scenicArea = await uFrameKernel.Container.Resolve<ScenicSpotService>().GetScenicAreaDto(1);
            GuiManager.Instance.Open<VideoGui>(scenicArea.VideoUrl);
        }
        private void VrScene_OnClick(GameObject obj)
        {
            print("ArScene_OnClick");
            GuiManager.Instance.Open<VrSceneGui>();
        }
        private void PlayIntro_OnClick(GameObject obj)
        {
            print("PlayIntro_OnClick");
            GuiManager.Instance.Open<PlayIntroGui>();
        }
    }
}
