/*
 * Share panel that either saves an image to the device gallery or shares it to one of two
 * platforms through ThirdShareGui. The image is Texture if a caller set it, otherwise a screenshot
 * of ShotRect from CaptureScreenService. Each accepted click opens a 1.5-second _isForbiden window
 * that ignores repeat clicks. Disabling clears Texture and ImagePath, so callers must set them
 * again before each showing. OnShare gates sharing, ShareCallback runs on reported success, and
 * BackAcion serves both back buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SharePanel : uFrameComponent
    {
        [SerializeField]
        private Text _rewardTxt;
        [SerializeField]
        private RectTransform _panelRect;
        [SerializeField]
        private GameObject _rewardView;

        [HideInInspector]
        public Rect ShotRect;
        public Action ShareCallback;
        public Action BackAcion;
        public Delegates.NotifierShare OnShare;

        public bool HasNoSave = false;


        [HideInInspector]
        public Texture2D Texture;
        [HideInInspector]
        public string ImagePath;

        private ThirdShareGui _thirdShareGui;

        private cn.sharesdk.unity3d.PlatformType _platformType;

        /// <summary>
        /// Keyed by button GameObject name so Share_OnClick can map the clicked object to its
        /// platform; two buttons sharing a name would make Add throw.
        /// </summary>
        private readonly Dictionary<string, cn.sharesdk.unity3d.PlatformType> _platformTypesMap = new Dictionary<string, cn.sharesdk.unity3d.PlatformType>();

        private GameObject _weiboBtn;

        public bool HasWeiBo;

        private const int Reward = 50;
        private const float FullSize = 381;
        private const float RewardSize = 279;
        /// <summary>
        /// Setter only: true makes the panel 381 high and shows the reward view, false makes it 279
        /// and hides it, leaving the width unchanged.
        /// </summary>
        public bool HasReward
        {
            set
            {
                var panelSize = _panelRect.sizeDelta;
                panelSize.y = value ? FullSize : RewardSize;
                _panelRect.sizeDelta = panelSize;
                _rewardView.SetActive(value);
            }
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            _rewardTxt = refs["Reward"].GetComponent<Text>();
            _weiboBtn = refs["ShareWeiboBtn"];

            _rewardTxt.text = Reward.ToString();

            // Only the QQ and WX buttons are mapped; the Weibo button is just shown or hidden by
            // HasWeiBo.
            _platformTypesMap.Add(refs["ShareQQBtn"].name, cn.sharesdk.unity3d.PlatformType.QZone);
            _platformTypesMap.Add(refs["ShareWXBtn"].name, cn.sharesdk.unity3d.PlatformType.WeChatMoments);
            EventTriggerListener.Get(refs["ShareWXBtn"]).OnClick += Share_OnClick;
            EventTriggerListener.Get(refs["ShareQQBtn"]).OnClick += Share_OnClick;
            EventTriggerListener.Get(refs["DownloadBtn"]).OnClick += OnDownloadCall;

            EventTriggerListener.Get(refs["OtherBack"]).OnClick += o =>
            {
                BackAcion?.Invoke();
            };
            EventTriggerListener.Get(refs["Cancle"]).OnClick += o =>
            {
                BackAcion?.Invoke();
            };

            // HasNoSave and HasWeiBo are read once here, so they must be set before the kernel
            // loads this component.
            refs["DownloadBtn"].SetActive(!HasNoSave);
            _weiboBtn.SetActive(HasWeiBo);
        }


        public void SetReward(string num)
        {
            _rewardTxt.text = num;
        }

        void OnEnable()
        {
            _isForbiden = false;
        }

        void OnDisable()
        {
            Texture = null;
            ImagePath = null;
        }
        
        private bool _isForbiden;

        /// <summary>
        /// Clears the flag after 1.5 seconds; a finished gallery save clears it sooner.
        /// </summary>
        private IEnumerator ForbiddenShare()
        {
            _isForbiden = true;
            yield return new WaitForSeconds(1.5f);
            _isForbiden = false;
        }


        private void OnDownloadCall(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");

            if (_isForbiden)
            {
                return;
            }

            StartCoroutine(ForbiddenShare());

            // A supplied texture is saved directly; otherwise ShotRect is captured first and
            // DownLoadFinishShot saves it. Either way the file name is the current time plus
            // ".png".
            if (Texture != null)
            {
                string image = CaptureScreenService.Instance.GetCurTime() + ".png";
                NativeGallery.SaveImageToGallery(Texture, Application.productName, image, SaveDCIMFinish);
            }
            else
            {
                CaptureScreenService.Instance.SetScreenShot(ShotRect, DownLoadFinishShot);
            }
        }

        void DownLoadFinishShot(string path , Texture2D texture2D)
        {
            string image = CaptureScreenService.Instance.GetCurTime() + ".png";
            NativeGallery.SaveImageToGallery(texture2D, Application.productName, image, SaveDCIMFinish);
        }

        private void SaveDCIMFinish(string code)
        {
            Toast.Instance.ShowMessage("保存到本地相册");
            _isForbiden = false;
        }

        void Share_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");

            if (_isForbiden)
            {
                return;
            }
            StartCoroutine(ForbiddenShare());
            // Throws KeyNotFoundException if the clicked object's name is not one of the two
            // mapped buttons.
            Share(_platformTypesMap[obj.name]);
        }


        async void Share(cn.sharesdk.unity3d.PlatformType type)
        {
            // With no OnShare handler, sharing always proceeds; otherwise it proceeds only when
            // the awaited handler returns true.
            var flag =  OnShare == null || (OnShare != null && await OnShare() );
            if (flag)
            {
                _platformType = type;
                // Published as soon as sharing is allowed, before any capture or third-party
                // result.
                Publish(new TriggerCommonTaskEvent(){CommonTask = CommonTask.Share});
                // A supplied Texture shares ImagePath as-is; otherwise FinishShot passes on the
                // path of the new capture.
                if (Texture == null)
                {
                    CaptureScreenService.Instance.SetScreenShot(ShotRect, FinishShot, null);
                }
                else
                {
                    InitShare(ImagePath);
                }
            }
        }

        void FinishShot(string v1, Texture2D texture2)
        {
            InitShare(v1);
        }

        /// <summary>
        /// ThirdShareGui is created once under this panel and reused, with the success handler
        /// attached only at creation. Each call reapplies the two allowed platforms and the image
        /// path, then selects the chosen platform and starts the share.
        /// </summary>
        async void InitShare(string v1)
        {
            if (_thirdShareGui == null)
            {
                _thirdShareGui = await GuiManager.Instance.CreateUIGameObject<ThirdShareGui>(transform, false);
                _thirdShareGui.shareSuccess += OnShareSuccess; 
            }
            _thirdShareGui.SetPlatformType(new List<cn.sharesdk.unity3d.PlatformType>() {cn.sharesdk.unity3d.PlatformType.QZone, cn.sharesdk.unity3d.PlatformType.WeChatMoments });
            _thirdShareGui.SetCommonArgs(2, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, v1, string.Empty, string.Empty);
            _thirdShareGui.InitData(_platformType);
            _thirdShareGui.PlayShare();
        }

        void OnShareSuccess()
        {
            ShareCallback?.Invoke();
        }

    }
}
