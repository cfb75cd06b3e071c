/*
 * Shows a figure set share card and hosts a SharePanel that performs the share. Init looks up
 * FigureService and the text fields and starts OpenFigureSetMeal, which creates the panel
 * asynchronously and wires up its share check, back and success callbacks. SetArgs refreshes the
 * user views and fills the date, progress and location from the view model in args[0]. It also
 * stores the set's name for the reward email that OnShareSuccess sends. Because the panel is
 * created by an async void call, SetArgs can run before _sharePanel exists.
 */
using System;
using System.Threading.Tasks;
using FensaBex.Common;
using static FensaBex.Common.Delegates;
using FensaBex.TaldeTec.View;
using TaldeTec.SimpleClasses;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteFigureShareGui : BaseGui
    {
        public UserIconView UserIconView;
        public UserInfoView UserInfoView;

        [HideInInspector] 
        public FigureSetMealItemPanel FiguresPanel;

        public RectTransform ShareBgRectTransform { get; private set; }

        public Transform ShareViewParent;

        private RectTransform _figureBG;
        private Text _time;
        private Text _process;
        private Text _location;

        private const string DateStr = "{0}月{1}日";
        private const string ProcessStr = "收集进度{0}/{1}";
        private const string SetMealName = "老城厢·{0}";
        private const string EmailTitle = "老城厢·{0}分享奖励";
        private const string EmailContent = "亲爱的玩家，恭喜您成功分享鼓浪屿·{0}，请及时领取以下奖励";

        private FigureService _figureService;

        private SharePanel _sharePanel;

        private string _setMealName;

        public override void Init()
        {
            _figureService = uFrameKernel.Container.Resolve<FigureService>();
            var refs = GetComponent<GameObjectRef>();
            _figureBG = refs["FigureBG"].GetComponent<RectTransform>();
            _time = refs["Time"].GetComponent<Text>();
            _process = refs["Process"].GetComponent<Text>();
            _location = refs["Location"].GetComponent<Text>();
            ShareBgRectTransform = refs["ShareBg"].GetComponent<RectTransform>();
            OpenFigureSetMeal(refs);
            refs["AndroidIcon"].SetActive(true);
            refs["IosIcon"].SetActive(false);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            UserIconView.RefreshData();
            var userInfo = UserInfoView.UserInfo;
            userInfo?.ExecuteGetUserInfo();
            // args[0] must be a FigureSetMealItemViewModel; any other type makes this cast throw.
            SetData((FigureSetMealItemViewModel)args[0]);
        }

        private async void OpenFigureSetMeal(GameObjectRef refs)
        {
            // Everything after this await runs only once the panel exists, and the two reward
            // queries then run one after the other.
            _sharePanel = await GuiManager.Instance.CreateUIGameObject<SharePanel>(refs["Bottom"].transform, true);
            _sharePanel.HasReward = await _figureService.GetShareHasReward();
            _sharePanel.SetReward(await _figureService.GetFigureShareReward());
            _sharePanel.OnShare = GetFigureShareIsComplete;
            _sharePanel.BackAcion = OnBackClick;
            _sharePanel.ShareCallback = OnShareSuccess;
            var rectTrans = _figureBG.GetComponent<RectTransform>();
            // The screenshot rectangle's y is the card's bottom edge when the card is centred on
            // the canvas, plus 102. With a 1920-high canvas and a 1000-high card, this gives 960 -
            // 500 + 102 = 562.
            var middleY = ScreenUtils.MainCanvasSize.y * 0.5f;
            var imageY = middleY - rectTrans.sizeDelta.y * 0.5f;
            var standardY = imageY + 102f;
            _sharePanel.ShotRect = new Rect(0, standardY, rectTrans.rect.width, rectTrans.rect.height);
        }

        private async void SetData(FigureSetMealItemViewModel vm)
        {
            _time.text = string.Format(DateStr, DateTime.Now.Date.Month, DateTime.Now.Date.Day);
            // Null until OpenFigureSetMeal has created the panel, which then sets the reward flag
            // itself.
            if (_sharePanel != null)
            {
                _sharePanel.HasReward = await _figureService.GetShareHasReward();
            }
            // Assigned after the await above and later used by OnShareSuccess for the email title
            // and content.
            _setMealName = vm.Name;
            _process.text = string.Format(ProcessStr, vm.CompleteNum, vm.FigureNum);
            _location.text = string.Format(SetMealName, _setMealName);
        }

        private async Task<bool> GetFigureShareIsComplete()
        {
            _sharePanel.HasReward = await _figureService.GetShareHasReward();
            var isCanShare = await _figureService.GetFigureShareIsComplete();
            // When sharing is refused, a hint is shown, and the bool returns to the panel through
            // OnShare.
            if (!isCanShare)
            {
                Publish(new ShowHintCommand("今日分享次数已达到上限"));
            }
            return isCanShare;
        }

        private void OnBackClick()
        {
            AudioManager.Instance.PlayAudio("exit");
            GuiManager.Instance.Close(this);
        }

        private async void OnShareSuccess()
        {
            // Posts an email whose title and content are built from _setMealName, then refreshes
            // HasReward.
            await _figureService.SetFigureShareComplete(new EmailDto
            {
                Title = string.Format(EmailTitle, _setMealName),
                Content = string.Format(EmailContent, _setMealName)
            });
            _sharePanel.HasReward = await _figureService.GetFigureShareIsComplete();
        }
    }
}
