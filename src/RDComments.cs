/*
 * Shows a paged list of comments for one item, identified by a comment type and an id, and keeps
 * the count label and the panel height in step with the loaded rows. InitData starts at page 1,
 * loads that page and then fetches the total; RefreshComment loads the next page only while the
 * total is larger than what is loaded. A new comment goes from a send event to AddComment, then to
 * the server, then to a receive event that puts it at the top, with a count-update event after it.
 * Each broker handler checks the comment type, so each instance reacts only to its own type. The
 * handlers live in one disposable group that is released in OnDestroy.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec.SimpleClasses;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.IOC;
using TaldeTec;
using DateTime = System.DateTime;

public class RDComments :LayoutBaseItem
{
    private int typeId ;
    private CommentType _commentType;
    private ItemList itemList;
    /// <summary>
    /// page is the 1-based index of the last page loaded, and nums is the page size passed to the
    /// service.
    /// </summary>
    int page=1;
    int nums=20;
    private int commentNums ;
    private Text commentsNumsText ;
    List<CommentData> comments;

    /// <summary>
    /// Total comment count last read by UpdateCommentNums; RefreshComment compares it with
    /// page*nums.
    /// </summary>
    private int maxNums;
    private readonly CompositeDisposable _subscriptions = new CompositeDisposable();
    
    public override void Awake()
    {
        page=1;
        commentsNumsText = transform.Find("CommentNums").GetComponent<Text>();
        itemList = transform.Find("ItemList").GetComponent<ItemList>();
        MessageBrokerExtensions.Singer.ReceiveEvent<RouteCommentEvent_Send>().Subscribe(p =>
        {
            if (p.CommentType == _commentType)
            {
                AddComment(p.RouteId,p.Comment);
            }
        }).AddTo(_subscriptions);
        // The new comment goes in at index 0, so every loaded row shifts down one place and each
        // row is redrawn; with 20 loaded, 21 rows are refreshed and the height grows by one row.
        MessageBrokerExtensions.Singer.ReceiveEvent<RouteCommentEvent_Revice>().Subscribe(p =>
        {
            
            if (p.CommentType == _commentType)
            {
                if (itemList==null)
                {
                    return;
                }

                comments.Insert(0, p.PlaceCommentData);

                for (int i = 0; i < comments.Count; i++)
                {
                    itemList.Refresh<int>(i, i, OnComments,true);
                }
                GetHeight();
            }
        }).AddTo(_subscriptions);
        // Like updates are not filtered by comment type; RefreshLike matches rows by comment Id
        // instead.
        MessageBrokerExtensions.Singer.ReceiveEvent<AsyncLike_Send>().Subscribe(RefreshLike).AddTo(_subscriptions);
        MessageBrokerExtensions.Singer.ReceiveEvent<UpdateNumsEvent_Send>().Subscribe(async x =>
        {
            if (x.CommentType == _commentType)
            {
                await UpdateCommentNums();
            }
        }).AddTo(_subscriptions);
    }

    protected override void OnDestroy()
    {
        // The handlers are disposed before the base teardown, so broker events no longer reach
        // this object once it is destroyed.
        _subscriptions.Dispose();
        base.OnDestroy();
    }

    public void ResetData()
    {
        page=1;
        itemList.Reset();
    }

    /// <summary>
    /// comments must be a new empty list before UpdateComment, because UpdateComment appends to it;
    /// the height is set after the load and the total is fetched last.
    /// </summary>
    public async void InitData(RouteService routeservice, int id,CommentType type)
    {
        page=1;
        comments=new List<CommentData>();
        typeId = id;
        _commentType = type;
        await UpdateComment(page);
        GetHeight();
        await UpdateCommentNums();
    }

    public async void RefreshComment()
    {
        await UpdateCommentNums();
        // For example, with a total of 45 and page 2, 45 > 40, so page 3 loads rows 41 to 45;
        // after that 45 > 60 is false and nothing more loads.
        if ((maxNums) > page*nums)
        {
            
            page++;
            await UpdateComment(page);
            GetHeight();
        }
    }

    /// <summary>
    /// Scans the rendered row objects and redraws only the first one whose comment Id matches; if
    /// that comment is not rendered, nothing changes.
    /// </summary>
    private void RefreshLike(AsyncLike_Send data)
    {
        if (itemList!=null)
        {
            var RefreshItems = itemList.GetItemList();

            for (int i = 0; i < RefreshItems.Count; i++)
            {
                if (RefreshItems[i].transform.GetComponent<CommentsItemInfo>().comment.Id == data.PlaceCommentData.Id)
                {
                    RefreshItems[i].transform.GetComponent<CommentsItemInfo>().OnComments(data.PlaceCommentData);
                    break;
                }
            }
        }
    }

    private void GetHeight()
    {
        if (comments==null)
        {
            return;
        }
        // The height is 125 plus 221 per comment, so 20 comments give 4545; 221 is also the row
        // spacing used in OnComments.
        transform.GetComponent<RectTransform>().sizeDelta= new Vector2(transform.GetComponent<RectTransform>().sizeDelta.x,125+comments.Count*221);
    }

    //更新评论数目
    private async Task<int> UpdateCommentNums()
    {
        maxNums = await PlaceService.Instance.GetCommentNums(_commentType, typeId);
        commentsNumsText.text = string.Format("这里有{0}个便签", maxNums.ToString());
        // Only the three travel types publish the total to other listeners.
        if (_commentType==CommentType.TravelFood||_commentType==CommentType.TravelHotel||_commentType==CommentType.TravelNote)
        {
            Publish(new RefreshCommentSumEvent()
            {
                CommentType = _commentType,
                TypeId = typeId,
                Sum = maxNums
            });
        }
        return maxNums;

    }

    //更新评论数据
    private async Task<List<CommentData>> UpdateComment(int page)
    {
        List<CommentDto> commentDtos =
            
            await PlaceService.Instance.GetCommentsPage( _commentType, typeId,page,nums);

        List<CommentData> commentDatas = new List<CommentData>();

        // A null page adds no rows, but the rows already loaded are still redrawn.
        if (commentDtos != null)
        {
            for (int i = 0;i<commentDtos.Count;i++)
            {
                CommentData commentData=new CommentData();
                commentData.Id = commentDtos[i].Id;
                commentData.Name = commentDtos[i].UserName;
                commentData.UserId = commentDtos[i].UserId;
                // With no icon name, Image keeps its default value.
                if (!string.IsNullOrEmpty(commentDtos[i].IconName))
                {
                    commentData.Image = commentDtos[i].IconName;
                }
                commentData.Content = commentDtos[i].Content;
                commentData.DateTime = commentDtos[i].DateTime;
                commentData.LikeNums = commentDtos[i].LikeNums;
                commentData.isLike = commentDtos[i].IsLike;
                commentDatas.Add(commentData);
            }
        }

        // The list holds every loaded page in order, and the loop redraws all of them, not only
        // the new page.
        comments.AddRange(commentDatas);
        for (var i = 0; i < comments.Count; i++)
        {
            itemList.Refresh<int>(i, i,OnComments,true);
            
        }
        return comments;
    }

    //评论
    async void AddComment(int placeId, string comment)
    {
        // Trim makes a comment of only whitespace count as empty.
        if (!string.IsNullOrEmpty(comment.Trim()))
        {
            // A true result means the filter found a blocked word, so only a toast is shown and
            // nothing is sent.
            if (FilterHelp.Instance.OnValueChanged(comment))
            {
                Toast.Instance.ShowMessage("昵称不能包含敏感词汇");
            }
            else
            {
                // Content longer than 100 characters is rejected before any request.
                if (comment.Length > 100)
                {
                    Publish<ShowHintCommand>(new ShowHintCommand("评论字数最多100个字"));
                    return;
                }
                CommentDto commentDto = new CommentDto
                {
                    CommentType = _commentType,
                    TypeId = placeId,
                    Content = comment,
                };
                CommentDto response = await  PlaceService.Instance.SetPlaceComment(commentDto);
                
                // A null response is taken to mean no one is logged in, so the login screen opens.
                if (response != null)
                {
                    // The server's copy is used, so Id, user and date come from the server and not
                    // from the draft.
                    commentDto = response;
                    CommentData commentData = new CommentData();
                    commentData.Id = commentDto.Id;
                    commentData.Name = commentDto.UserName;
                    commentData.UserId = commentDto.UserId;
                    if (!string.IsNullOrEmpty(commentDto.IconName))
                    {
                        commentData.Image = commentDto.IconName;
                    }

                    commentData.Content = commentDto.Content;
                    commentData.LikeNums = commentDto.LikeNums;
                    commentData.isLike = commentDto.IsLike;
                    commentData.DateTime = commentDto.DateTime;
                    // The list and the count are updated through the same broker events as any
                    // other sender, not by editing this list directly.
                    RouteCommentEvent_Revice routeCommentEventRevice = new RouteCommentEvent_Revice();
                    routeCommentEventRevice.PlaceCommentData = commentData;
                    routeCommentEventRevice.CommentType = _commentType;
                    MessageBrokerExtensions.Singer.PublishEvent(routeCommentEventRevice);
                    UpdateNumsEvent_Send UpdateNumsEventSend = new UpdateNumsEvent_Send();
                    UpdateNumsEventSend.CommentType = _commentType;
                    MessageBrokerExtensions.Singer.PublishEvent(UpdateNumsEventSend);
                    Publish<ShowHintCommand>(new ShowHintCommand("发送成功"));
                }
                else
                {
                    Publish<ShowHintCommand>(new ShowHintCommand("请先登录您的账号"));
                    GuiManager.Instance.Open<LoginGui>();
                }
            }
        }
        else
        {
            Publish<ShowHintCommand>(new ShowHintCommand("发送内容不能为空"));
        }
        
    }


    void OnComments(int index, GameObject obj)
    {
        // Rows stack 221 apart from y = 200, so index 3 sits at y = -463.
        obj.transform.localPosition = new Vector3(-291, 200+index * -221, 0);
        obj.gameObject.SetActive(true);

        CommentsItemInfo itemInfo = obj.GetComponent<CommentsItemInfo>();
        // A pooled object gets its CommentsItemInfo added and initialised only once; a reused
        // object only has its data replaced.
        if (itemInfo == null)
        {
            itemInfo = obj.AddComponent<CommentsItemInfo>();
            itemInfo.InitUI(PlaceService.Instance,index, obj);
        }
        itemInfo.OnComments(comments[index]);
 
        
    }
}
