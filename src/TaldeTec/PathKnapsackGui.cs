/*
 * Shows the figures of one set meal and, when opened with a figure id, plays an effect that flies
 * to that figure. Init builds the view model, starts building the top figure panel without waiting
 * for it, and subscribes to login, logout and refresh events that all refetch figures. Open reads
 * the view model from args[0] and the figure id from args[1], then fetches figures and loads the
 * background. If the id is positive, two coroutines move an effect from an origin onto the figure,
 * light the figure and show a stay effect for four seconds. Close destroys that stay effect and
 * empties the figure list.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UniRx;
using UnityEngine.UI;
using uFrame.Kernel;
using System;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class PathKnapsackGui : BaseGui
    {
        [HideInInspector]
        public FigureSetMealItemPanel FigureSetMealView;
        public PathKnapsacksView View;

        /// <summary>
        /// Set only in Open from args[0]; ShareBtn_OnClick also reads it, so sharing depends on
        /// Open having run first.
        /// </summary>
        private FigureSetMealItemViewModel _viewModel;

        private GameObject _playEffectGo;
        private GameObject _starStayEffectGo;

        private GameObject _starStayEffectPrefab;

        /// <summary>
        /// Used both as the first wait before the effect starts and as the duration of the move
        /// tween.
        /// </summary>
        private const float EffectMove = 0.5f;
        [SerializeField]
        private GameObject _effectPrefab;
        private Transform _effectOrign;
        private Camera _effectCam;
        private Camera _uiCamera;

        public RectTransform TopViewRect;
        public RectTransform CenterViewRect;
        public RectTransform BottomViewRect;

        /// <summary>
        /// One shared empty collection, assigned on Close so the list is cleared rather than set to
        /// null.
        /// </summary>
        private readonly ModelCollection<FigureItemViewModel> _emptyVms = new ModelCollection<FigureItemViewModel>();
        private int _figureId;
        /// <summary>
        /// Created on first use and then reused on later opens; it stays parented under
        /// _playEffectGo.
        /// </summary>
        private FigureEffectItem _effectItem;


        public override void Init()
        {
            base.Init();
            _uiCamera = CameraHelper.Instance.UiCamera;
            _effectCam = CameraHelper.Instance.EffectCamera;
            // Must run before the event subscriptions below, whose handlers call
            // View.PathKnapsacks.
            View.ViewModelObject = uFrameKernel.Container.Resolve<PathKnapsacksController>().Create("PathKnapsack");
            // Not awaited, so Init returns before the panel exists; Open and DelayToPlayEffect
            // therefore null-check FigureSetMealView.
            CreateFigureSetMeal();

            var panel = GetComponent<GameObjectRef>();
            _playEffectGo = panel["PlayEffect"];
            _effectOrign = panel["Orign"].transform;
            _starStayEffectPrefab = panel["tj_xx"];

            EventTriggerListener.Get(panel["AllBtn"]).OnClick += AllBtn_OnClick;
            EventTriggerListener.Get(panel["ShareBtn"]).OnClick += ShareBtn_OnClick;

            EventTriggerListener.Get(panel["BackBtn"]).OnClick += o =>
            {
                GuiManager.Instance.Close(this);
            };

            // The three subscriptions do the same thing: refetch figures when the view model
            // exists. They are disposed along with this GUI.
            this.OnEvent<LoginEvent>().Subscribe(p =>
            {
                if (View.PathKnapsacks == null)
                {
                    return;
                }
                View.PathKnapsacks.ExecuteGetFigures();
            }).DisposeWith(this);
            this.OnEvent<LogoutEvent>().Subscribe(p =>
            {
                if (View.PathKnapsacks == null)
                {
                    return;
                }
                View.PathKnapsacks.ExecuteGetFigures();
            }).DisposeWith(this);
            this.OnEvent<RefreshPathKnapsackEvent>().Subscribe(p =>
            {
                if (View.PathKnapsacks == null)
                {
                    return;
                }
                View.PathKnapsacks.ExecuteGetFigures();
            }).DisposeWith(this);
        }

        public override async void Open()
        {
            base.Open();
            // args[1] must be a boxed int. DelayToPlayEffect later writes -1 into it, so reopening
            // with the same args does not play the effect again.
            _figureId = (int)args[1];
            _viewModel = (FigureSetMealItemViewModel)args[0];

            View.PathKnapsacks.SetMealId = _viewModel.SetMealId;
            View.PathKnapsacks.ExecuteGetFigures();

            if (!string.IsNullOrEmpty(_viewModel.DetailIconName))
            {
                var tempTexture = await ImageCacheService.Instance.LoadTexture2DFromServer(_viewModel.DetailIconName);
                // Checked again after the await because the panel is built asynchronously and may
                // not exist yet.
                if (FigureSetMealView != null)
                {
                    FigureSetMealView.BackGround.ChangeImageSprite(tempTexture);
                    // Close scales the background to zero, so it stays hidden until a texture has
                    // been applied here.
                    FigureSetMealView.BackGround.transform.localScale = Vector3.one;
                }
            }
            if (_figureId > 0)
            {
                AudioManager.Instance.PlayAudio("automatic_open");
                _playEffectGo.SetActive(true);
                // A new stay effect is created on every open with a positive id. It stays hidden
                // until DelayToHideEndEffect shows it, and Close destroys it.
                _starStayEffectGo = Instantiate(_starStayEffectPrefab);
                _starStayEffectGo.transform.SetParent(transform, false);
                _starStayEffectGo.SetActive(false);
                StartCoroutine(DelayToPlayEffect());
            }
            if (FigureSetMealView == null)
                return;
            FigureSetMealView.ShowFigures(_viewModel.SetMealId, _figureId);
        }

        private async void CreateFigureSetMeal()
        {
            FigureSetMealView = await GuiManager.Instance.CreateUIGameObject<FigureSetMealItemPanel>(TopViewRect);
            FigureSetMealView.SetScale(1);
            FigureSetMealView.transform.SetAsFirstSibling();
            // Stacks three regions from the top. For a panel 600 high at scale 1, a canvas 1334
            // high and a center 200 high: top is 600 high, center sits at -600, and bottom sits at
            // -800 with a height of 534 and a fixed width of 750.
            TopViewRect.sizeDelta = FigureSetMealView.GetComponent<RectTransform>().sizeDelta * FigureSetMealView.transform.localScale.x;
            CenterViewRect.anchoredPosition = new Vector2(0, -TopViewRect.sizeDelta.y);
            BottomViewRect.anchoredPosition = new Vector2(0, -TopViewRect.sizeDelta.y - CenterViewRect.sizeDelta.y);
            BottomViewRect.sizeDelta = new Vector2(750, ScreenUtils.MainCanvasSize.y - CenterViewRect.sizeDelta.y - TopViewRect.sizeDelta.y);
        }

        public override void Close()
        {
            base.Close();
            if (_starStayEffectGo != null)
            {
                Destroy(_starStayEffectGo);
            }
            if (FigureSetMealView != null)
                FigureSetMealView.Reset();
            // Together with IsRefreshView, this makes the list redraw empty, so the next open does
            // not show stale figures.
            View.PathKnapsacks.FigureItems = _emptyVms;
            View.PathKnapsacks.IsRefreshView = true;
            if (FigureSetMealView != null)
            {
                FigureSetMealView.BackGround.transform.localScale = Vector3.zero;
            }
        }

        /// <summary>
        /// 延到一段时间再播放特效(因为要等Panel的入场动画)
        /// </summary>
        /// <returns></returns>
        private IEnumerator DelayToPlayEffect()
        {
            yield return new WaitForSeconds(EffectMove);
            var findNothing = true;
            // FigureSetMealView is created asynchronously in Init, so it may still be null here.
            // The half-second wait gives the panel time to exist and lay out.
            var item = FigureSetMealView != null ? FigureSetMealView.GetFigureItem(_figureId) : null;
            if (item != null)
            {
                findNothing = false;
                //只new一次，省去反复的new
                if (_effectItem == null)
                {
                    _effectItem = Instantiate(_effectPrefab).GetComponent<FigureEffectItem>();
                    _effectItem.transform.SetParent(_playEffectGo.transform, false);
                }
                _effectItem.gameObject.SetActive(true);
                _effectItem.PlayMove();
                // Positions go from world to screen with the UI camera, then from screen to world
                // with the effect camera. This keeps an effect drawn by the separate effect camera
                // aligned with the UI elements.
                var effectPos = _uiCamera.WorldToScreenPoint(_effectOrign.transform.position);
                _effectItem.transform.position = _effectCam.ScreenToWorldPoint(effectPos);

                var screenPos = _uiCamera.WorldToScreenPoint(item.transform.position);
                var worldPos = _effectCam.ScreenToWorldPoint(screenPos);
                // The stay effect is parented to this GUI, so it takes the item's UI world
                // position directly without any camera conversion.
                _starStayEffectGo.transform.position = item.transform.position;
                // When the half-second move finishes, the end animation plays and the hide
                // sequence is scheduled.
                _effectItem.transform.DOMove(worldPos, EffectMove).onComplete = () =>
                {
                    _effectItem.PlayEnd();
                    StartCoroutine(DelayToHideEndEffect(item, _effectItem.gameObject));
                };
            }
            else
            {
                Debug.LogFormat("未找到Id为{0}的图鉴", _figureId);
            }
            // Becomes true only when no item matched the id; the effect container is then hidden
            // at once.
            if (findNothing)
            {
                _playEffectGo.SetActive(false);
            }
            args[1] = -1;
        }

        private IEnumerator DelayToHideEndEffect(FigureItem item, GameObject endEffect)
        {
            // Lets the end animation run for 0.8 s before lighting the figure, then shows the stay
            // effect for 4 s.
            yield return new WaitForSeconds(0.8f);
            _playEffectGo.SetActive(false);
            endEffect.SetActive(false);
            item.SetLight(true);
            _starStayEffectGo.SetActive(true);
            yield return new WaitForSeconds(4);
            _starStayEffectGo.SetActive(false);
        }

        private void AllBtn_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            // Opens the full knapsack view on top of this one without closing it.
            GuiManager.Instance.Open<KnapsackGui>();
        }

        private async void ShareBtn_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            // Passes the current set meal view model; a null result stops the share.
            var routeFigureShareGui = await GuiManager.Instance.OpenAsync<RouteFigureShareGui>(_viewModel);

            if (routeFigureShareGui == null)
                return;

            // The panel is created once per share GUI and reused afterwards. The share background
            // takes the panel's unscaled size, even though the panel itself is scaled to 0.98.
            if (routeFigureShareGui.FiguresPanel == null)
            {
                routeFigureShareGui.FiguresPanel = await GuiManager.Instance.CreateUIGameObject<FigureSetMealItemPanel>(routeFigureShareGui.ShareViewParent);
                routeFigureShareGui.FiguresPanel.SetScale(0.98f);
                routeFigureShareGui.ShareBgRectTransform.sizeDelta = routeFigureShareGui.FiguresPanel.GetComponent<RectTransform>().sizeDelta;
            }

            // Passes -1 instead of _figureId, so no figure id is carried into the share panel.
            routeFigureShareGui.FiguresPanel.ShowFigures(_viewModel.SetMealId, -1);

            if (!string.IsNullOrEmpty(_viewModel.DetailIconName))
            {
                // Unlike Open, this does not reset the background scale after the texture is
                // applied.
                var tempTexture = await ImageCacheService.Instance.LoadTexture2DFromServer(_viewModel.DetailIconName);
                routeFigureShareGui.FiguresPanel.BackGround.ChangeImageSprite(tempTexture);
            }

        }
    }
}
