/*
 * Base class for UI panels. It tracks open, hidden and init flags and plays an enter or exit
 * transition chosen by ShowStyle. Open raises OnOpenAction, calls OnAppearStart, brings the panel
 * to the front and activates it, then starts a tween. Close calls OnDisappearStart and starts the
 * reverse tween. Each handled style ends in TweenEnd, which sets IsOpened, calls OnAppearEnd or
 * OnDisappearEnd, and after a close deactivates the object and raises OnCloseAction. Because the
 * DOTween completion callbacks finish an open or close, IsOpened changes only when the tween
 * completes.
 */
using System;
using UnityEngine;
using DG.Tweening;
using uFrame.Kernel;

namespace FensaBex.Common
{
    public abstract class BaseGui:uFrameComponent, ICleanup
    {
        /// <summary>
        /// Cached in Init, so it stays null until Init has run.
        /// </summary>
        protected RectTransform _rectTransform;
        /// <summary>
        /// 是否打开
        /// </summary>
        /// <value><c>true</c> if this instance is open; otherwise, <c>false</c>.</value>
        public bool IsOpened { get; protected set; }
        /// <summary>
        /// 是否调用了Init方法
        /// </summary>
        /// <value><c>true</c> if this instance is inited; otherwise, <c>false</c>.</value>
        public bool IsInited { get; protected set; }
        /// <summary>
        /// 是否影藏
        /// </summary>
        /// <value><c>true</c> if this instance is hide; otherwise, <c>false</c>.</value>
        public bool IsHide { get; protected set; }
        /// <summary>
        /// 是否只管理一个Gui
        /// </summary>
        /// <value><c>true</c> if this instance is mark; otherwise, <c>false</c>.</value>
        public bool IsMark { get; protected set; }
        /// <summary>
        /// 是否退出时删除Panel
        /// </summary>
        /// <value><c>true</c> if this instance is release when logout; otherwise, <c>false</c>.</value>
        public bool IsReleaseWhenLogout { get; protected set; }
        /// <summary>
        /// 获得所有的参数
        /// </summary>
        /// <value>The arguments.</value>
        public object[] args { get; private set; }
        /// <summary>
        /// Gets a value indicating whether this <see cref="BaseGui"/> is active.
        /// </summary>
        /// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
        public bool active { get; private set; }
        /// <summary>
        /// 关闭Panel时的action
        /// </summary>
        public Action<BaseGui> OnCloseAction;
        /// <summary>
        /// 打开Panel时的action
        /// </summary>
        public Action<BaseGui> OnOpenAction;

        public UILayer BelongLayer;
        /// <summary>
        /// Selects the transition that Open and Close play. Random draws a fresh style on each
        /// call, so an open and the close that follows may use different transitions.
        /// </summary>
        public ShowStyle ShowStyle;

        public virtual void Init()
        {
            IsInited = true;
            IsReleaseWhenLogout = true;
            _rectTransform = GetComponent<RectTransform>();
        }
        /// <summary>
        /// Only clears IsInited; the other flags, args and registered actions stay as they are.
        /// </summary>
        public virtual void Cleanup()
        {
            IsInited = false;
        }
        /// <summary>
        /// Stores the array reference as given, without copying it; it is read back through args.
        /// </summary>
        public void SetArgsStart(object[] args)
        {
            this.args = args;
        }
        public virtual void SetArgs() { }
        
        public virtual void OnAppearStart(){}
        public virtual void OnAppearEnd(){}
        public virtual void OnDisappearStart(){}
        public virtual void OnDisappearEnd(){}

        /// <summary>
        /// OnOpenAction runs first, before OnAppearStart and before the object is activated, so
        /// handlers see the panel still inactive if it was inactive.
        /// </summary>
        public virtual void Open()
        {
            if (OnOpenAction != null)
                OnOpenAction(this);
            OnAppearStart();
            // Moving to the last sibling draws the panel above its siblings under the same parent.
            transform.SetAsLastSibling();
            gameObject.SetActive(true);
            if (ShowStyle == ShowStyle.Random)
            {
                TweenStart(gameObject, RandomStyle(), true);
            }
            else
            {
                TweenStart(gameObject, ShowStyle, true);
            }
            
        }
        /// <summary>
        /// Does not deactivate the object itself; that step and OnCloseAction wait for TweenEnd, so
        /// IsOpened stays true until the exit tween completes.
        /// </summary>
        public virtual void Close()
        {
            OnDisappearStart();
            if (ShowStyle == ShowStyle.Random)
            {
                TweenStart(gameObject, RandomStyle(), false);
            }
            else
            {
                TweenStart(gameObject, ShowStyle, false);
            }
        }

        /// <summary>
        /// A style not listed here falls to default, which starts no tween and never calls
        /// TweenEnd, so IsOpened and the active state are left as they were.
        /// </summary>
        void TweenStart(GameObject go,ShowStyle showStyle,bool isShow)
        {
            switch (showStyle)
            {
                case ShowStyle.NoEffect:
                    NoEffShow(isShow);
                    break;
                case ShowStyle.PopMiddle:
                    PopMidShow(go,isShow);
                    break;
                case ShowStyle.MoveUp:
                case ShowStyle.MoveDown:
                case ShowStyle.MoveLeft:
                case ShowStyle.MoveRight:
                case ShowStyle.MoveUp_EASE_OUT:
                case ShowStyle.MoveDown_EASE_OUT:
                case ShowStyle.MoveLeft_EASE_OUT:
                case ShowStyle.MoveRight_EASE_OUT:
                    MoveShow(go,showStyle,isShow);
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Completes at once, so IsOpened and the end hooks update within the same Open or Close
        /// call.
        /// </summary>
        void NoEffShow(bool isShow)
        {
            TweenEnd(isShow);
        }
        /// <summary>
        /// Opening snaps the scale to zero and grows it to one over 0.45 s with an overshoot ease.
        /// Closing snaps the scale to one and shrinks it to zero over 0.35 s.
        /// </summary>
        void PopMidShow(GameObject go,bool isShow)
        {
            if (isShow)
            {
                go.transform.localScale = Vector3.zero;
                go.transform.DOScale(1.0f, 0.45f).SetEase(Ease.OutBack).onComplete = () =>
                {
                    TweenEnd(isShow);
                };
            }
            else
            {
                go.transform.localScale = Vector3.one;
                go.transform.DOScale(0.0f, 0.35f).SetEase(Ease.InBack).onComplete = () =>
                {
                    TweenEnd(isShow);
                };
            }
        }

        /// <summary>
        /// ShortPos is an off-screen offset of one full Screen width or height along one axis. On
        /// open the panel jumps there and slides to the origin in 0.35 s; on close it jumps to the
        /// origin and slides out in 0.2 s. The _EASE_OUT variants add OutBack or InBack easing. For
        /// example, MoveLeft on a 1080-pixel-wide screen starts the panel at (-1080, 0, 0).
        /// </summary>
        void MoveShow(GameObject go,ShowStyle stype,bool isShow)
        {
            var ShortPos = Vector3.zero;
            var isBack = false;
            switch (stype)
            {
                case ShowStyle.MoveUp:
                    ShortPos = new Vector3(0,Screen.height,0);
                    break;
                case ShowStyle.MoveUp_EASE_OUT:
                    isBack = true;
                    ShortPos = new Vector3(0,Screen.height,0);
                    break;
                case ShowStyle.MoveDown:
                    ShortPos = new Vector3(0,-Screen.height,0);
                    break;
                case ShowStyle.MoveDown_EASE_OUT:
                    isBack = true;
                    ShortPos = new Vector3(0,-Screen.height,0);
                    break;
                case ShowStyle.MoveLeft:
                    ShortPos = new Vector3(-Screen.width, 0, 0);
                    break;
                case ShowStyle.MoveLeft_EASE_OUT:
                    isBack = true;
                    ShortPos = new Vector3(-Screen.width, 0, 0);
                    break;
                case ShowStyle.MoveRight:
                    ShortPos = new Vector3(Screen.width, 0, 0);
                    break;
                case ShowStyle.MoveRight_EASE_OUT:
                    isBack = true;
                    ShortPos = new Vector3(Screen.width, 0, 0);
                    break;
            }

            if (isShow)
            {
                go.transform.localPosition = ShortPos;
                if (isBack)
                {
                    go.transform.DOLocalMove(Vector2.zero, 0.35f).SetEase(Ease.OutBack).onComplete = () =>
                    {
                        TweenEnd(isShow);
                    };
                }
                else
                {
                    go.transform.DOLocalMove(Vector2.zero, 0.35f).onComplete = () =>
                    {
                        TweenEnd(isShow);
                    };
                }
            }
            else
            {
                go.transform.localPosition = Vector2.zero;
                if (isBack)
                {
                    go.transform.DOLocalMove(ShortPos, 0.2f).SetEase(Ease.InBack).onComplete = () =>
                    {
                        TweenEnd(isShow);
                    };
                }
                else
                {
                    go.transform.DOLocalMove(ShortPos, 0.2f).onComplete = () =>
                    {
                        TweenEnd(isShow);
                    };
                }
            }
        }

        /// <summary>
        /// Shared completion step for every tweened or immediate transition. On close it
        /// deactivates the object before OnDisappearEnd and OnCloseAction run.
        /// </summary>
        void TweenEnd(bool isShow)
        {
            if (isShow)
            {
                IsOpened = true;
                OnAppearEnd();
            }
            else
            {
                gameObject.SetActive(false);
                IsOpened = false;
                OnDisappearEnd();
            }

            // OnCloseAction is called only after the closing transition finishes.
            if (!isShow && OnCloseAction != null)
                OnCloseAction(this);
        }

        /// <summary>
        /// Hide and Show toggle activation without a tween and without touching IsOpened. Show acts
        /// only after Hide has actually deactivated the object.
        /// </summary>
        public virtual void Hide()
        {
            if(gameObject.activeSelf)
            {
                gameObject.SetActive(false);
                IsHide = true;
            }
        }
        public virtual void Show()
        {
            if(IsHide)
            {
                gameObject.SetActive(true);
                IsHide = false;
            }
        }
        public virtual void Refresh()
        {
        }

        /// <summary>
        /// Draws an index from 1 up to Length - 2, because Random.Next excludes its upper bound.
        /// The first and last declared ShowStyle values are therefore never returned.
        /// </summary>
        ShowStyle RandomStyle()
        {
            ShowStyle[] stype = Enum.GetValues(typeof (ShowStyle)) as ShowStyle[];
            System.Random _rd = new System.Random();
            return stype[_rd.Next(1, stype.Length - 1)];
        }

        /// <summary>
        /// Handlers are combined into a multicast delegate, so adding the same one twice makes it
        /// run twice; each Remove takes off one registration.
        /// </summary>
        public virtual void AddCloseAction(Action<BaseGui> OnCloseAction)
        {
            this.OnCloseAction += OnCloseAction;
        }
        public virtual void RemoveCloseAction(Action<BaseGui> OnCloseAction)
        {
            this.OnCloseAction -= OnCloseAction;
        }
        public virtual void AddOpenAction(Action<BaseGui> OnOpenAction)
        {
            this.OnOpenAction += OnOpenAction;
        }
        public virtual void RemoveOpenAction(Action<BaseGui> OnOpenAction)
        {
            this.OnOpenAction -= OnOpenAction;
        }
    }    
}
