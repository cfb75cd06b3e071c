/*
 * Fills one comment row in a list. InitUI caches the row's child Text and Image components and
 * hooks the like icon's click, then OnComments writes a CommentData into them and names the row
 * after the comment id. Clicking the like icon reads that id back from the row's name, toggles the
 * like through PlaceService, adjusts the shown count and swaps the small like sprite. It can also
 * broadcast the changed comment so other listeners stay in step. Avatar and sprite textures load
 * asynchronously, so they appear after the text.
 */
using System;
using System.Threading.Tasks;
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class CommentsItemInfo : uFrameComponent
    {
        PlaceService PlaceService;
        GameObject obj;
        public CommentData comment;
        /// <summary>
        /// When set, each like click ends by publishing the updated comment through
        /// UpdatePlaceCommnet.
        /// </summary>
        bool isAsync = false;
        Text user;
        Text talk;
        Text time;
        Image icon;
        Text likeNums;
        Image likeIcon;

        /// <summary>
        /// Must run before OnComments or any click, since the other methods use the components
        /// found here. Child names must match exactly, because Find returns null for a missing
        /// child and GetComponent on null throws. The index argument is not read.
        /// </summary>
        public void InitUI(PlaceService PlaceService,int index, GameObject obj)
        {
            this.obj = obj;
            this.PlaceService = PlaceService;
            user  = obj.transform.Find("User").GetComponent<Text>();
            talk  = obj.transform.Find("Talk").GetComponent<Text>();
            time  = obj.transform.Find("Time").GetComponent<Text>();
            icon  = obj.transform.Find("Icon").GetComponent<Image>();
            likeNums  = obj.transform.Find("LikeNums").GetComponent<Text>();
            likeIcon  = obj.transform.Find("NoLike").GetComponent<Image>();
            EventTriggerListener.Get(likeIcon.gameObject).OnClick += OnCommentsLikeClick;
        }


        public async void OnComments(CommentData comment,bool isAsync = false)
        {
            this.comment = comment;
            this.isAsync = isAsync;
            // Naming the row by id is what lets OnCommentsLikeClick recover the comment id from
            // the clicked icon's parent.
            obj.name = comment.Id.ToString();
            user.text = comment.Name;
            talk.text = comment.Content;
            SetTimeText(time,comment.DateTime);
            ShowIcon(icon, comment.UserId);
            likeNums.text = comment.LikeNums.ToString();
            // The sprite follows the stored like state and is applied last, because the texture
            // load is awaited.
            var imageName = comment.isLike ? "SmallLike" : "SmallNoLike";
            var likeIconImage =  await ResourceService.Instance.LoadTexture2DAsync(imageName);
            likeIcon.ChangeImageSprite(likeIconImage);
        }

        public void UpdatePlaceCommnet(CommentData data)
        {
            // Broadcasts the comment on the shared message broker, so listeners of AsyncLike_Send
            // can refresh their copy.
            MessageBrokerExtensions.Singer.PublishEvent(new AsyncLike_Send()
            {
                PlaceCommentData = data 
            });
        }
        
        /// <summary>
        /// Returns at once for signed-out users. The obj passed in is the clicked like icon, so the
        /// sibling count text and icon are looked up through its parent, the row.
        /// </summary>
        async void OnCommentsLikeClick(GameObject obj)
        {
            if (!UserService.Instance.IsLogin()) return;
            var commentsNumsText = obj.transform.parent.Find("LikeNums").GetComponent<Text>();
            var likeIcon = obj.transform.parent.Find("NoLike").GetComponent<Image>();
            
            // Parses the row name set in OnComments; int.Parse throws if the row was never given a
            // numeric name.
            var id = int.Parse(obj.transform.parent.name); 
            var result =  await PlaceService.SetLike(PointStateType.Commnents, id);
            // result.Result becomes the like state, and the count moves only when result.Success
            // is true: with Result true, 4 likes become 5; with Result false, 4 become 3.
            comment.isLike = result.Result;
            var imageName = result.Result ? "SmallLike" : "SmallNoLike";
            if (result.Success)
            {
                if (comment.isLike)
                {
                    comment.LikeNums++;
                }
                else
                {
                    comment.LikeNums--;
                }
            }

            commentsNumsText.text = comment.LikeNums.ToString();
            var likeIconImage =  await ResourceService.Instance.LoadTexture2DAsync(imageName);
            likeIcon.ChangeImageSprite(likeIconImage);
            // Publishes only for rows filled with isAsync set.
            if(isAsync)
                UpdatePlaceCommnet(comment);
        }

        async Task<int> GetCommentLikeNums(int id)
        {
            return await PlaceService.GetLikeNums(PointStateType.Commnents, id);
        }

        async Task<bool> GetIsLike(int id)
        {
            return await PlaceService.GetLike(PointStateType.Commnents, id);
        }

        /// <summary>
        /// If the cache yields no texture, the image keeps its current sprite.
        /// </summary>
        private async static void ShowIcon(Image image, long userId)
        {
            var texture2D = await ImageCacheService.Instance.GetUserIcon(userId);
            if(texture2D != null)
                image.ChangeImageSprite(texture2D);
        }

        /// <summary>
        /// Turns the age of time against the local clock into a relative label, checking bands from
        /// shortest to longest and flooring each count. For example, 90 minutes falls in the hour
        /// band and gives 1 hour, and 20 days gives floor(20/7)=2 weeks. 200 days hits the fixed
        /// half-year label, and 400 days gives 1 year.
        /// </summary>
        void SetTimeText(Text text, DateTime time)
        {
            var diffTime = DateTime.Now - time;
            if (diffTime.TotalMinutes < 1)
            {
                text.text = "刚刚";
                return;
            }
            if (diffTime.TotalMinutes < 60)
            {
                text.text = $"{Mathf.Floor( (float) diffTime.TotalMinutes)}分钟前";
                return;
            }
            if( diffTime.TotalMinutes < 60 * 24)
            {
                text.text = $"{Mathf.Floor( (float) diffTime.TotalHours)}小时前";
                return;
            }
            if (diffTime.TotalDays < 7)
            {
                text.text = $"{Mathf.Floor( (float) diffTime.TotalDays)}天前";
                return;
            }
            if (diffTime.TotalDays < 30)
            {
                text.text = $"{Mathf.Floor( (float) diffTime.TotalDays / 7)}周前";
                return;
            }
            if (diffTime.TotalDays < 180)
            {
                text.text = $"{Mathf.Floor( (float) diffTime.TotalDays / 30)}月前";
                return;
            }
            if (diffTime.TotalDays < 365)
            {
                text.text = $"半年前";
                return;
            }
            
            text.text = $"{Mathf.Floor( (float) diffTime.TotalDays / 365)}年前";
        }
    }
}
