/*
 * Boat ticket screen with a query panel that toggles open and shut. The choose button and the
 * view's QueryOnClick flip _isShow, move the panel's anchored X with a zero-duration tween (0 when
 * shown, 1000 when hidden) and turn the arrow to 90 or 180 degrees. The query button can only hide
 * the panel. SetArgs resets the panel to hidden each time, and Close clears the view's chosen
 * text. Init finds its parts by name through GameObjectRef and creates the header asynchronously.
 */
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class BoatTicketsGui : BaseGui
    {
        private RectTransform _queryViewRect;
        public BoatTicketView View;

        [SerializeField] private GameObject _chooseArrowGo;

        /// <summary>
        /// The serialized value is overwritten by the "TableView" lookup in Init.
        /// </summary>
        [SerializeField] private ScrollRect _scrollRect;
        private bool _isShow;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            _queryViewRect = refs["QueryTableView"].GetComponent<RectTransform>();
            _scrollRect = refs["TableView"].GetComponent<ScrollRect>();
            _chooseArrowGo = refs["ChooseArrow"];

            EventTriggerListener.Get(refs["ChooseBtn"]).OnClick +=
                o =>
                {
                    // Halts any scroll inertia in the table before the panel toggles.
                    _scrollRect.StopMovement();
                    AudioManager.Instance.PlayAudio("click");
                    _isShow = !_isShow;
                    _queryViewRect.DOAnchorPosX(_isShow ? 0 : 1000, 0);
                    _chooseArrowGo.transform.localEulerAngles = Vector3.forward * (_isShow ? 90 : 180);
                };
            EventTriggerListener.Get(refs["QueryBtn"]).OnClick +=
                o =>
                {
                    _scrollRect.StopMovement();
                    AudioManager.Instance.PlayAudio("click");

                    // Runs the flight-number choice command first, then hides the panel only if it
                    // was showing; this path never opens it.
                    View.BoatTicket.ExecuteChooseFlightNumber();
                    if (_isShow)
                    {
                        _isShow = !_isShow;
                        _queryViewRect.DOAnchorPosX(_isShow ? 0 : 1000, 0);
                        _chooseArrowGo.transform.localEulerAngles = Vector3.forward * (_isShow ? 90 : 180);
                    }
                };
            View.QueryOnClick = () =>
            {
                _scrollRect.StopMovement();
                AudioManager.Instance.PlayAudio("click");
                _isShow = !_isShow;
                _queryViewRect.DOAnchorPosX(_isShow ? 0 : 1000, 0);
                _chooseArrowGo.transform.localEulerAngles = Vector3.forward * (_isShow ? 90 : 180);
            };

            OpenUiGameobject(refs);
        }
        public override void SetArgs()
        {
            base.SetArgs();
            _isShow = false;
            // Forces the hidden state whatever the previous _isShow was; with _isShow now false,
            // the arrow gets 180.
            _queryViewRect.DOAnchorPosX(1000, 0);
            _chooseArrowGo.transform.localEulerAngles = Vector3.forward * (_isShow ? 90 : 180);
        }

        public override void Close()
        {
            base.Close();
            View.ResetChooseText();
        }

        private async void OpenUiGameobject(GameObjectRef refs)
        {
            // The header is ready only after Init has returned, because this method is async void
            // and nothing awaits it.
            var header =
                await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "船票");
        }
    }
}
