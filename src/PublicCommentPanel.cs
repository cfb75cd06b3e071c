/*
 * Drives a comment panel. Awake creates the view model through PublicCommentController and wires
 * the like, comment and position buttons, the input submission and the view's scroll callback. It
 * also creates the load-more indicator asynchronously. SetData resets paging and scrolling, stores
 * the comment filters and asks the view to reload. Scrolling past the limit while the pointer is
 * held triggers one paged load, with LoadCd seconds of cooldown between triggers.
 */
using System.Collections;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using TaldeTec.SimpleClasses;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// 评论组件
/// </summary>
public class PublicCommentPanel : uFrameComponent
{
    public PublicCommentView View;

    public System.Action CommentBtnCallback;

    public System.Action PosBtnCallback;
    
    /// <summary>
    /// Hides by scaling to zero rather than deactivating the object; only usable after Awake has
    /// assigned the button.
    /// </summary>
    public bool HasPosBtn
    {
        set
        {
            _posBtnGo.transform.localScale = value ? Vector3.one : Vector3.zero;
        }
    }

    public bool HasCommentBtn
    {
        set { _commentBtnGo.transform.localScale = value ? Vector3.one : Vector3.zero; }
    }
    
    private LoadMore _loadMore;
    
    private GameObject _posBtnGo;
    
    private GameObject _commentBtnGo;

    private const float LoadMorePosLimit = 0;

    private const float LoadCd = 1f;
    private bool _canLoad;
    

    private ScrollRect _mainScrollRect;
    
    private InputField _input;


    private void Awake()
    {
        View.ViewModelObject = uFrameKernel.Container.Resolve<PublicCommentController>().Create("PublicComment");
        View.UpdateScroll = UpdateScroll;
        var refs = GetComponent<GameObjectRef>();
        CreateUi(refs);
        _input = refs["InputField"].GetComponent<InputField>();
        _input.onEndEdit.AddListener(OnEndEdit);
        _posBtnGo = refs["PosBtn"];
        _commentBtnGo = refs["CommentBtn"];
        _mainScrollRect = refs["CommentView"].GetComponent<ScrollRect>();

        EventTriggerListener.Get(refs["LikeBtn"]).OnClick += o =>
        {
            AudioManager.Instance.PlayAudio("click");
            View.ExecuteSetLove(View.PublicComment.TypeId);
        };

        EventTriggerListener.Get(_commentBtnGo).OnClick += o =>
        {
            AudioManager.Instance.PlayAudio("click");
            CommentBtnCallback?.Invoke();
        };
        
        EventTriggerListener.Get(_posBtnGo).OnClick += o =>
        {
            AudioManager.Instance.PlayAudio("click");
            PosBtnCallback?.Invoke();
        };
    }

    /// <summary>
    /// Until this await completes _loadMore is null, which is why UpdateScroll uses
    /// null-conditional calls.
    /// </summary>
    private async void CreateUi(GameObjectRef refs)
    {
        _loadMore = await GuiManager.Instance.CreateUIGameObject<LoadMore>(refs["LoadMore"].transform);
        _loadMore.Hide();
    }

    public void SetRect(RectTransform rect)
    {
        transform.SetParent(rect,false);
    }

    /// <summary>
    /// The filter fields must be set before the two Execute calls below, which read them; the page
    /// resets to 1 so loading starts from the beginning.
    /// </summary>
    public void SetData(int commentType, int pointStateType, int typeId)
    {
        _canLoad = true;
        _mainScrollRect.StopMovement();
        _mainScrollRect.content.anchoredPosition = Vector2.zero;
        View.PublicComment.CurPage = 1;
        View.PublicComment.TypeId = typeId;
        View.PublicComment.CommentType = commentType;
        View.PublicComment.PointStateType = pointStateType;
        View.ExecuteRefreshData();
        View.ExecuteRefreshComment();
    }

    public void Close()
    {
        View.PublicComment.CommentItems.Clear();
        View.IsRefreshViewChanged(true);
    }

    private void UpdateScroll(Vector2 pos)
    {
        // With LoadMorePosLimit 0, any negative y shows the indicator and anything else hides it.
        if (pos.y < LoadMorePosLimit)
        {
           _loadMore?.Show();
        }
        else
        {
            _loadMore?.Hide();
        }
        // Loads only while the left button or touch is still held, no load is in progress and the
        // cooldown has passed. IsLoadMore is set at once, so later scroll callbacks in the same
        // drag do not start another load.
        if (Input.GetMouseButton(0) && pos.y < LoadMorePosLimit && !View.PublicComment.IsLoadMore && _canLoad)
        {
            View.PublicComment.IsLoadMore = true;
            StartCoroutine(StopLoad());
            StartCoroutine(StartToLoad());
        }
    }

    /// <summary>
    /// Blocks new load triggers for LoadCd seconds.
    /// </summary>
    IEnumerator StopLoad()
    {
        _canLoad = false;
        yield return new WaitForSeconds(LoadCd);
        _canLoad = true;
    }
    
    /// <summary>
    /// Waits the same LoadCd before asking the view model for the next page.
    /// </summary>
    IEnumerator StartToLoad()
    {
        yield return new WaitForSeconds(LoadCd);
        View.PublicComment.ExecuteRefreshComment();
    }

    void OnEndEdit(string arg)
    {
        var filterWord = FilterHelp.Instance.FilterWord(arg);
        // Any change made by the word filter means the input held a blocked word; the text is
        // cleared and nothing is sent.
        if (!filterWord.Equals(arg))
        {
            this.Publish(new ShowHintCommand("评论不能包含敏感词汇"));
            _input.text = string.Empty;
            return;
        }
        
        // Sends only when the on-screen keyboard closed with Done (or Enter was pressed where there
        // is no on-screen keyboard) and there is text; every other way of ending the edit shows
        // the "empty" hint, even when text was typed.
        var keyboard = _input.touchScreenKeyboard;
        if((keyboard == null
               ? Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)
               : keyboard.status == TouchScreenKeyboard.Status.Done) &&
           !string.IsNullOrEmpty(arg))
        {
            var data = MVVMKernelExtensions.CreateViewModel<PublicCommentItemViewModel>();
            // filterWord equals arg here, since differing text returned above.
            data.Content = filterWord;
            View.ExecuteAddComment(data);
            _input.text = string.Empty;
        }
        else
        {
            this.Publish(new ShowHintCommand("发送内容不能为空"));
        }
    }
   
}
