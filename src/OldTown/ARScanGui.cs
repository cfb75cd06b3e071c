/*
 * Runs the AR scan screen: on Open it checks camera permission, starts the camera and Vuforia, and
 * enables scanning while two scan rings spin. A found image from ImageTargets is mapped to a video
 * file name and published as EnterARContentEvent. This class also subscribes to that event, hiding
 * the scan UI and showing ArContentGui; CloseARContentEvent reverses that and resumes scanning.
 * ImageTargets.IsScan is the shared switch: it is cleared on each hit so repeated detections are
 * ignored during playback. Init must run before Open, since it resolves every UI reference the
 * other methods use.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Vuforia;

namespace OldTown
{
    public class ARScanGui : BaseArScanGui
    {
        private GameObject _helpGuide;
        private GameObject _scanFront;
        private GameObject _scanFrontBg;
        private GameObject _bg;
        private ScanHelp _scanHelp;
        private GameObject _cameraAccessHint;
        private GameObject _scanUi;
        private List<string> _images;


        /// <summary>
        /// Target angle for the next swing of the front background. RotateFrontBg flips its sign
        /// after each swing, and the value persists across stops.
        /// </summary>
        private float _angle = 15f;

        public override void Init()
        {
            base.Init();
            GameObjectRef goRef = GetComponent<GameObjectRef>();
            _bg = goRef["Bg"];
            _scanFront = goRef["ScanFront"];
            _scanFrontBg = goRef["ScanFrontBg"];
            _helpGuide = goRef["HelpGuideView"];
            _cameraAccessHint = goRef["CameraAccessHint"];
            _scanUi = goRef["ArScanUI"];
            _scanHelp = _helpGuide.GetComponent<ScanHelp>();

            EventTriggerListener.Get(goRef["HelpClose"]).OnClick += HelpClose_OnClick;
            EventTriggerListener.Get(goRef["Close"]).OnClick += Close_OnClick;
            EventTriggerListener.Get(goRef["Help"]).OnClick += Help_OnClick;
            EventTriggerListener.Get(goRef["PrevBtn"]).OnClick += PrevBtn_OnClick;
            EventTriggerListener.Get(goRef["NextBtn"]).OnClick += NextBtn_OnClick;
            EventTriggerListener.Get(goRef["HintBtn"]).OnClick += HintBtn_OnClick;

            // ImageTargets.Instance is assigned in its Awake, so that object must already be awake
            // when Init runs.
            ImageTargets.Instance.OnChange += FoundContent;
            _scanHelp.Init();
            VuforiaARController.Instance.RegisterOnPauseCallback(OnVuforiaPaused);
            this.OnEvent<EnterARContentEvent>()
                .Subscribe(EnterAr)
                .DisposeWith(this);
            this.OnEvent<CloseARContentEvent>()
                .Subscribe(CloseAr)
                .DisposeWith(this);
        }

        private void FoundContent(bool isFound, ArContent ar)
        {
            // Lost-tracking reports are ignored, so leaving the target does not close content.
            if (isFound)
            {
                AudioManager.Instance.PlayAudio("scan");
                // Cleared before publishing so that further detections of this or another image
                // are dropped until CloseAr or Open sets it again.
                ImageTargets.Instance.IsScan = false;
                print("--接到扫描结果---选择Ar内容--");
                string name = string.Empty;
                switch (ar)
                {
                    case ArContent.Arxca:
                        name = @"V_CXA.mp4";
                        break;
                    case ArContent.Arcxg:
                        name = @"V_CXG.mp4";
                        break;
                    case ArContent.Arwdldj:
                        name = @"V_DJD.mp4";
                        break;
                    case ArContent.Arhbl:
                        name = @"V_HBL.mp4";
                        break;
                    case ArContent.Arhsly:
                        name = @"V_HSLY.mp4";
                        break;
                    case ArContent.Arshkzd:
                        name = @"V_KZD.mp4";
                        break;
                    case ArContent.Arlgt:
                        name = @"V_LGT.mp4";
                        break;
                    case ArContent.Arim:
                        name = @"V_LMHJ.mp4";
                        break;
                    case ArContent.Arlbl:
                        name = @"V_LVL.mp4";
                        break;
                    case ArContent.Arlyg:
                        name = @"V_LYG.mp4";
                        break;
                    case ArContent.Arnxmtd:
                        name = @"V_MTD.mp4";
                        break;
                    case ArContent.Arnbtyd:
                        name = @"V_NBTY.mp4";
                        break;
                    case ArContent.Arsyl:
                        name = @"V_SYL.mp4";
                        break;
                    case ArContent.Arthct:
                        name = @"V_TOCT.mp4";
                        break;
                    case ArContent.Arwxd:
                        name = @"V_WXD.mp4";
                        break;
                    case ArContent.Aryy:
                        name = @"V_YY.mp4";
                        break;
                }
                
                PlayArContent(name, ar);
            }
        }

        private void PlayArContent(string url,ArContent arContent)
        {
            // Goes through the event bus rather than calling EnterAr directly, so EnterAr runs
            // through the Init subscription alongside any other subscriber.
            Publish(new EnterARContentEvent()
            {
                ArContent = arContent,
                VideoUrl = url,
                IsVideo = true
            });
        }

        private async void EnterAr(EnterARContentEvent evt)
        {
            // Hides the scan UI before the await, so it disappears even while ArContentGui is
            // still loading.
            ShowUi(false);
            // The GUI is created once and cached. CloseAr only closes it and keeps the reference,
            // so later entries reuse it through Open.
            if (_arContentGui == null)
            {
                _arContentGui = await GuiManager.Instance.OpenAsync<ArContentGui>();
            }
            else
            {
                _arContentGui.Open();
            }
            _arContentGui.PlayArContent(evt);
        }

        private void CloseAr(CloseARContentEvent evt)
        {
            if (_arContentGui != null)
            {
                GuiManager.Instance.Close(_arContentGui);
            }
            ShowUi(true);
            ImageTargets.Instance.IsScan = true;
        }

        private void ShowUi(bool isAction)
        {
            // Shows the scan UI and runs the ring animation together, or hides and stops both.
            _scanUi.SetActive(isAction);
            if (isAction)
            {
                StartRotate();
            }
            else
            {
                StopRotate();
            }
        }

        private ArContentGui _arContentGui;

        public override void OnAppearStart()
        {
            base.OnAppearStart();
            // The rings start here and again on every CloseAr; EnterAr and Close stop them.
            StartRotate();
            GuiManager.Instance.Close("MainGui");
        }


        public override void Open()
        {
            base.Open();
            // The camera check comes first, and the enter-scan-mode event is published whether or
            // not access was granted.
            HasCameraAccess();
            Publish(new Assets.Code.Common.SimpleClasses.EnterArScanMode() { BaseGui = this });
        }

        private void HasCameraAccess()
        {
            if (PhoneAccess.Instance.HasCameraAccess)
            {
                StartVuforia();
                FirstAr();
                ImageTargets.Instance.IsScan = true;
            }
            else
            {
                // Without access, Vuforia stays off and IsScan is left unchanged. Only the hint is
                // shown, and HintBtn hides it again.
                print("没有相机权限");
                _cameraAccessHint.SetActive(true);
            }
        }

        private void FirstAr()
        {
            // The flag is stored in the settings service and set before the help opens, so the
            // help guide appears by itself only on the first scan that has camera access.
            if (!TaldeTec.SettingService.Instance.IsNotFirstScan)
            {
                TaldeTec.SettingService.Instance.IsNotFirstScan = true;
                Help_OnClick(null);
            }
        }
        
        

        private void StartVuforia()
        {
            CameraDeviceHelper.Instance.OpenCameraDevice();
            VuforiaInit.Instance.EnableVuforia(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
        }

        private void StopVuforia()
        {
            CameraDeviceHelper.Instance.CloseCameraDevice();
            VuforiaInit.Instance.DisableVuforia();
        }

        private void OnVuforiaPaused(bool paused)
        {
            // Closes this screen when the callback reports paused as false.
            if (!paused)
                GuiManager.Instance.Close(this);
        }

        private void StartRotate()
        {
            // Spins the front ring by -720 degrees every 10 seconds. FastBeyond360 keeps the full
            // two turns instead of the shortest path, and SetLoops(-1) repeats without end.
            _scanFront.transform.DOLocalRotate(new Vector3(0, 0, -720), 10, RotateMode.FastBeyond360).SetLoops(-1);
            RotateFrontBg();
        }

        private void RotateFrontBg()
        {
            // Swings the background back and forth. With _angle at 15 it turns to 15 over 5
            // seconds, then flips _angle to -15 and calls itself to turn to -15, and so on until
            // StopRotate kills the tween.
            _scanFrontBg.transform.DOLocalRotate(new Vector3(0, 0, _angle), 5).OnComplete(() =>
            {
                _angle = -_angle;
                RotateFrontBg();
            });
        }

        private void StopRotate()
        {
            // DOKill stops the tweens without completing them, so RotateFrontBg's OnComplete never
            // fires and its chain ends here.
            _scanFront.transform.DOKill();
            _scanFrontBg.transform.DOKill();
        }

        public override void Close()
        {
            // Camera and Vuforia are shut down before the content GUI closes and the screen itself
            // closes.
            StopVuforia();
            // CloseAr is called with null; it does not read the event. The rotation and scanning
            // it turns back on are stopped again right after it.
            CloseAr(null);
            StopRotate();
            // Kept off so that detections arriving after this screen closes do not open content;
            // HasCameraAccess turns it back on at the next Open.
            ImageTargets.Instance.IsScan = false;
            base.Close();
            Publish(new Assets.Code.Common.SimpleClasses.ExitArScanMode() { BaseGui = this });
        }

        private void Close_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("exit");
            GuiManager.Instance.Close(this);
        }

        private void Help_OnClick(GameObject obj)
        {
            // The clicked object is not read, which lets FirstAr pass null.
            print("打开帮助");
            AudioManager.Instance.PlayAudio("click");
            _bg.SetActive(true);
            _helpGuide.SetActive(true);
        }

        private void HelpClose_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("exit");
            _bg.SetActive(false);
            _helpGuide.SetActive(false);
        }

        private void PrevBtn_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            // ScanHelp ignores the call while a slide is still running or before its images have
            // loaded.
            _scanHelp.Prev();
        }

        private void NextBtn_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            _scanHelp.Next();
        }

        private void HintBtn_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            _cameraAccessHint.SetActive(false);
        }
    }
}
