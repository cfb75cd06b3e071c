/*
 * Runs the bottom bar of a place detail view, which shows the comment count, the like count with a
 * heart icon, and a comment input. InitData(service, id) stores the place and then loads the
 * counts one after another. A place-type UpdateNumsEvent_Send reloads them using the stored
 * values. OnEnable looks up the icon and input and hooks end-of-edit, and OnDisable unhooks it.
 * Submitted text is checked through FilterHelp and, if unchanged, published as a
 * SendPlaceDetailInfoEvent_Send.
 */
using System;
using FensaBex.Common;
using TaldeTec.SimpleClasses;
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PDBottomItem : PDBottomItemBase
    {
        private const string LoveIconName = "Love";
        private const string UnLoveIconName = "UnLove";

        private Image likeIcon;
        private InputField input;

        private PlaceService PlaceService;
        private int placeId;


        [SerializeField] private Text _commentsNumsText;
        [SerializeField] private Text _likeNumsText;

        [SerializeField] private Color _likeColor;
        [SerializeField] private Color _unLikeColor;


        private int commentNums;
        private int likeNums;

        public PDBottomItem()
        {
        }

        public void OnEnable()
        {
            Init();
        }

        public void OnDisable()
        {
            // Pairs with the AddListener in Init, so each enable leaves exactly one listener
            // attached.
            input.onEndEdit.RemoveListener(OnEndEdit);
        }


        public void Init()
        {
            likeIcon = transform.Find("LikeBtn/Icon").GetComponent<Image>();
            input = transform.Find("InputField").GetComponent<InputField>();
            input.onEndEdit.AddListener(OnEndEdit);
        }


        public override void Bind(uFrame.MVVM.Views.ViewBase view)
        {
            base.Bind(view);
            // Event-driven refreshes call the parameterless InitData, so they depend on
            // PlaceService and placeId having been set by the two-argument overload.
            MessageBrokerExtensions.Singer.ReceiveEvent<UpdateNumsEvent_Send>().Subscribe(x =>
            {
                if (x.CommentType == CommentType.Place)
                {
                    InitData();
                }
            }).AddTo(this);
        }

        public void InitData(PlaceService PlaceService, int placeId)
        {
            this.PlaceService = PlaceService;
            this.placeId = placeId;
            InitData();
        }


        /// <summary>
        /// Awaits each request in turn: the comment count, then the like count, then, only for a
        /// logged-in user, whether that user liked the place.
        /// </summary>
        public async void InitData()
        {
            commentNums = await PlaceService.GetCommentNums(CommentType.Place, placeId);
            _commentsNumsText.text = commentNums.ToString();

            likeNums = await PlaceService.GetLikeNums(PointStateType.Place, placeId);


            // A count of 999 or more shows as "999+": 999 and 1200 both give 999+, while 998 shows
            // 998.
            if (likeNums >= 999)
            {
                _likeNumsText.text = "999+";
            }
            else
            {
                _likeNumsText.text = likeNums.ToString();
            }


            // Logged-out users get the unliked icon and colour without any request.
            if (UserService.Instance.IsLogin())
            {
                var isLike = await PlaceService.GetLike(PointStateType.Place, placeId);
                ShowIcon(likeIcon, isLike ? LoveIconName : UnLoveIconName);
                _likeNumsText.color = isLike ? _likeColor : _unLikeColor;
            }
            else
            {
                ShowIcon(likeIcon, UnLoveIconName);
                _likeNumsText.color = _unLikeColor;
            }
        }

        private void OnEndEdit(string arg)
        {
            string _text = FilterHelp.Instance.FilterWord(arg);
            // If filtering changed the text, a hint is shown, the field is cleared and nothing is
            // sent. Unchanged text goes on to the send check below.
            if (!_text.Equals(arg))
            {
                uFrameKernel.Instance.Publish(new ShowHintCommand("评论不能包含敏感词汇"));
                input.text = string.Empty;
                return;
            }

            // Sends only when the touch keyboard reports Done, or Enter is pressed where there is no
            // touch keyboard, and the text is non-empty, so losing focus or cancelling does not post.
            var keyboard = input.touchScreenKeyboard;
            if ((keyboard == null
                    ? (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                    : keyboard.status == TouchScreenKeyboard.Status.Done)
                && !string.IsNullOrEmpty(arg))
            {
                MessageBrokerExtensions.Singer.PublishEvent(new SendPlaceDetailInfoEvent_Send()
                {
                    PlaceId = placeId,
                    Comment = arg
                });
            }
        }


        /// <summary>
        /// The texture loads asynchronously, so the sprite changes only when the load finishes,
        /// after the caller has already moved on.
        /// </summary>
        private async void ShowIcon(Image image, string imageName)
        {
            var texture2D = await ResourceService.Instance.LoadTexture2DAsync(imageName);
            UnityUtils.ChangeImageSprite(image, texture2D);
        }
    }
}
