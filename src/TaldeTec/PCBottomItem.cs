/*
 * Drives a place's bottom bar, which holds a like count, a like icon and a comment input. Enabling
 * the object finds the child controls and starts listening for finished edits, and disabling
 * removes that listener. InitData(PlaceService, placeId) stores the service and place, then loads
 * the like count and like state. After that, each UpdateNumsEvent_Send for places reloads them.
 * Finishing an edit with Enter or keyboard Done publishes the text as a new place comment.
 */
using FensaBex.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 场景详情按钮
/// </summary>
namespace TaldeTec{
    public class PCBottomItem : PDBottomItemBase
    {
        private Text commentsNumsText = null;
        private Text likeNumsText = null;
        private Image likeIcon = null;

        private InputField input = null;


        PlaceService PlaceService;
        int placeId;
        int commentNums;
        int likeNums;
        /// <summary>
        /// Colours of the like count for a liked and a not-liked place, set in the Inspector.
        /// </summary>
        [SerializeField]private Color _likeColor;
        [SerializeField]private Color _unLikeColor;

        public override void Awake()
        {
            base.Awake();
        }

        /// <summary>
        /// Runs on every enable, so the lookup and listener are redone each time; OnDisable removes
        /// the listener so only one registration exists.
        /// </summary>
        public void OnEnable()
        {
            Init();
        }

        public void OnDisable()
        {
            input.onEndEdit.RemoveListener(OnEndEdit);
        }


        public void Init()
        {
            likeNumsText = transform.Find("LikeBtn/Num").GetComponent<Text>();
            likeIcon = transform.Find("LikeBtn/Icon").GetComponent<Image>();
            input = transform.Find("InputField").GetComponent<InputField>();
            input.onEndEdit.AddListener(OnEndEdit);
        }

        /// <summary>
        /// AddTo ties the subscription's lifetime to this component. The handler calls the
        /// parameterless InitData, which relies on the PlaceService and placeId stored earlier.
        /// </summary>
        public override void Bind(uFrame.MVVM.Views.ViewBase view) 
        {
            base.Bind(view);
            MessageBrokerExtensions.Singer.ReceiveEvent<UpdateNumsEvent_Send>().Subscribe(x => {
                if (x.CommentType == CommentType.Place)
                {
                    InitData();
                }
            }).AddTo(this);
        }

        public  void InitData(PlaceService PlaceService,int placeId)
        {
            this.PlaceService = PlaceService;
            this.placeId = placeId;
            InitData();
        }

        /// <summary>
        /// Both awaits go to PlaceService, so InitData(PlaceService, placeId) must have run first.
        /// </summary>
        public async void InitData()
        {
            likeNums = await PlaceService.GetLikeNums(PointStateType.Place, placeId);
            // Counts from 999 up are shown as 999+, so 998 shows 998 and 1500 shows 999+.
            if (likeNums >= 999)
            {
                likeNumsText.text = "999+";
            }
            else
            {
                likeNumsText.text = likeNums.ToString();
            }
            
            // Signed-out users get the not-liked icon and colour without the service being asked.
            if (UserService.Instance.IsLogin())
            {
                var result = await PlaceService.GetLike(PointStateType.Place, placeId);
                ShowIcon(likeIcon, result ? "Like" : "NoLike");
                likeNumsText.color = result ? _likeColor : _unLikeColor;
            }
            else
            {
                ShowIcon(likeIcon, "NoLike");
                likeNumsText.color = _unLikeColor;
            }
        }

        /// <summary>
        /// 评论回调
        /// </summary>
        /// <param name="arg"></param>
        private void OnEndEdit(string arg)
        {
            // A comment is only sent when the on-screen keyboard reports Done, or Enter is pressed
            // where there is no on-screen keyboard, so losing focus or cancelling does not send it.
            var keyboard = input.touchScreenKeyboard;
            if (keyboard == null
                ? (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                : keyboard.status == TouchScreenKeyboard.Status.Done)
            {
                // Empty input is not sent.
                if (!string.IsNullOrEmpty(arg))
                {
                    MessageBrokerExtensions.Singer.PublishEvent(new SendPlaceCommentEvent_Send()
                    {
                        PlaceId = placeId,
                        Comment = arg
                    });
                }
            }
        }
            

        /// <summary>
        /// Loads a texture by resource name and puts it on the image once the load completes.
        /// </summary>
        private async void ShowIcon(Image image ,string imageName)
        {
            var texture2D = await ResourceService.Instance.LoadTexture2DAsync(imageName);
            image.ChangeImageSprite(texture2D);
        }
    }
}
