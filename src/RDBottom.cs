/*
 * Shows the comment count, like count and like state for one item, lets the user like it, and
 * posts comments typed into an input field. Start finds the child widgets by path, routes both
 * buttons to one click handler and hooks the input's end-edit. It also refreshes the counts
 * whenever an update event with the same comment type arrives on the shared broker. The
 * parameterized InitData must store the id and types before any refresh, because the parameterless
 * InitData reads those fields. A successful like reloads everything instead of changing the
 * numbers locally.
 */
using System;
using System.Diagnostics;
using FensaBex.Common;
using TaldeTec;
using UniRx;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class RDBottom : LayoutBaseItem
{
    /// <summary>
    /// Id of the item being shown, used both to query counts and as the route id of published
    /// comments.
    /// </summary>
    private int _typeId;
    private CommentType _commentType;
    private PointStateType _pointStateType;
    private UnityEngine.UI.Text commentsNumsText;
    private UnityEngine.UI.Text likeNumsText;
    private UnityEngine.UI.Image likeIcon;
    private UnityEngine.UI.InputField input;
    /// <summary>
    /// Last fetched counts, kept only as cached values behind the text labels.
    /// </summary>
    private int commentNums = 0;
    private int likeNums = 0;
    private GameObject likeBtn;
    private GameObject replyBtn;
    private const string LoveIconName = "Love";
    private const string UnLoveIconName = "UnLove";

    protected override void Start()
    {
        likeBtn = transform.Find("LikeBtn").gameObject;
        replyBtn = transform.Find("CommentBtn").gameObject;
        EventTriggerListener.Get(likeBtn).OnClick += OnClick;
        EventTriggerListener.Get(replyBtn).OnClick += OnClick;
        commentsNumsText = transform.Find("CommentBtn/Num").GetComponent<UnityEngine.UI.Text>();
        likeNumsText = transform.Find("LikeBtn/Num").GetComponent<UnityEngine.UI.Text>();
        likeIcon = transform.Find("LikeBtn/Icon").GetComponent<UnityEngine.UI.Image>();
        
        input = transform.Find("InputField").GetComponent<UnityEngine.UI.InputField>();
        input.onEndEdit.AddListener(OnEndEdit);
        // AddTo ties the subscription to this component so it is disposed when the object is
        // destroyed.
        MessageBrokerExtensions.Singer.ReceiveEvent<UpdateNumsEvent_Send>().Subscribe(x =>
        {
            if (x.CommentType == _commentType)
            {
                InitData();
            }
        }).AddTo(this);
    }

    public void InitData(RouteService routeservice, int id, CommentType commentType, PointStateType pointStateType)
    {
        _typeId = id;
        _commentType = commentType;
        _pointStateType = pointStateType;
        InitData();
    }

    private void OnEndEdit(string arg)
    {
        // A comment is sent only when the touch keyboard reports Done, or Enter is pressed where
        // there is no touch keyboard, not when the field merely loses focus; empty text is never
        // published.
        var keyboard = input.touchScreenKeyboard;
        if (keyboard == null
            ? (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            : keyboard.status == TouchScreenKeyboard.Status.Done)
        {
            if (!string.IsNullOrEmpty(arg))
            {
                MessageBrokerExtensions.Singer.PublishEvent(new RouteCommentEvent_Send()
                {
                    RouteId = _typeId,
                    Comment = arg,
                    CommentType = _commentType
                });
                input.text = string.Empty;
            }
        }
    }

    public async void InitData()
    {
        // The three lookups run one after another, so the comment count updates before the like
        // state and like count.
        commentNums = await PlaceService.Instance.GetCommentNums(_commentType, _typeId);
        commentsNumsText.text = commentNums.ToString();

        // Logged-out users skip the like-state query and always see the unliked icon with a black
        // count.
        if (UserService.Instance.IsLogin())
        {
            bool Like = await PlaceService.Instance.GetLike(_pointStateType, _typeId);
            ShowIcon(likeIcon, Like ? LoveIconName : UnLoveIconName);
            likeNumsText.color = Like ? Color.red : Color.black;
        }
        else
        {
            ShowIcon(likeIcon, UnLoveIconName);
            likeNumsText.color = Color.black;
        }

        likeNums = await PlaceService.Instance.GetLikeNums(_pointStateType, _typeId);
        // For example, 1200 and 999 both display "999+", while 998 displays "998".
        if (likeNums >= 999)
        {
            likeNumsText.text = "999+";
        }
        else
        {
            likeNumsText.text = likeNums.ToString();
        }
    }

    private void OnClick(GameObject obj)
    {
        if (obj == likeBtn)
        {
            AddLike();
        }
        else if (obj == replyBtn)
        {
            // The comments panel opens with route comment and point types, and only the stored id
            // comes from this bar.
            GuiManager.Instance.Open<CommentsGui>(CommentType.Route, PointStateType.Route, _typeId);
        }
    }

    private async void ShowIcon(UnityEngine.UI.Image image, string imageName)
    {
        // The sprite changes only once the texture has loaded, after InitData has already moved
        // on.
        var t = await ResourceService.Instance.LoadTexture2DAsync(imageName);
        UnityUtils.ChangeImageSprite(image, t);
    }

    private async void AddLike()
    {
        var result = await PlaceService.Instance.SetLike(_pointStateType, _typeId);
        if (result.Success)
        {
            // The counts and icon shown are re-read from the service after a successful like,
            // never adjusted here.
            InitData();
        }
    }
}
