/*
 * Drives a bottom navigation bar whose toggle buttons switch between a main view and several
 * panels, with a shared header and background shown for every non-main panel. Awake routes button
 * clicks and two bus events into PanelBtn_Onclick, which passes new selections on to OpenPanel.
 * OpenPanel creates a button's panel on first use, then shows or hides the header and background
 * and publishes events. _curChooseBtn holds the selected button and is shared by the click path,
 * the event handlers and the header's back action.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace TaldeTec
{
    public class MainFooter : uFrameComponent
    {
        GuiHeader _panelHeader;
        [SerializeField] private ToggleButton[] _footerBtns;
        /// <summary>
        /// Only the four non-main types have titles; OpenPanel looks a title up only in its
        /// non-main branch, so Main never needs an entry.
        /// </summary>
        private readonly Dictionary<FooterPanelType, string> _panelTitles = new Dictionary<FooterPanelType, string> { { FooterPanelType.Backpack, "背包" }, { FooterPanelType.ScenicSpot, "景区" }, { FooterPanelType.Shop, "商店" }, { FooterPanelType.Mine, "我的" } };
        private ToggleButton _curChooseBtn;
        private GameObject _panelBg;
        private ToggleButton _maiViewBtn;
        public void Awake()
        {
            var refs = GetComponent<GameObjectRef>();
            SafeArea(refs);
            OpenUi(refs);
            foreach (var t in _footerBtns)
            {
                EventTriggerListener.Get(t.gameObject).OnClick += PanelBtn_Onclick;
                if (t.Type == FooterPanelType.Main)
                {
                    _maiViewBtn = t;
                }
            }
            _panelBg = refs["PanelBg"];

            // Lets other code select a panel by type. The request goes through PanelBtn_Onclick,
            // so asking for the panel that is already selected does nothing, and a type with no
            // matching button is ignored.
            this.OnEvent<OpenMainFooterPanelEvent>().Subscribe(p =>
            {
                for (var i = 0; i < _footerBtns.Length; i++)
                {
                    if (_footerBtns[i].Type == p.PanelType)
                    {
                        PanelBtn_Onclick(_footerBtns[i].gameObject);

                        break;
                    }
                }
            }).DisposeWith(this);


            // Returns to the main view directly rather than through OpenPanel, so no panel is
            // created and neither CloseGuideListEvent nor PublicPlaceHideEvent is published on
            // this path.
            this.OnEvent<CloseMainFooterPanelEvent>().Subscribe(p =>
            {
                if (_curChooseBtn != null)
                {
                    _curChooseBtn.IsOn = false;
                }
                _panelHeader.Hide();
                _panelBg.transform.localScale = Vector3.zero;
                _maiViewBtn.IsOn = true;
                _curChooseBtn = _maiViewBtn;
            }).DisposeWith(this);
            // Starts on the main view; _curChooseBtn is still null at this point, so the
            // same-button check cannot skip this call.
            PanelBtn_Onclick(_maiViewBtn.gameObject);
        }



        private void PanelBtn_Onclick(GameObject obj)
        {
            if (_curChooseBtn != null && _curChooseBtn.gameObject == obj)
            {
                return;
            }
            OpenPanel(obj.GetComponent<ToggleButton>());
        }

        private void RouteList_OnClick(GameObject obj)
        {
            if (_curChooseBtn != null)
            {
                _curChooseBtn.IsOn = false;
            }
            _curChooseBtn = null;
        }

        private void SafeArea(GameObjectRef refs)
        {
            var bg = refs["Bg"].GetComponent<RectTransform>();
            // Grows the bar by the bottom margin. With a margin of 40, the height becomes 160 and
            // y becomes 3 - 20 = -17, moving the bar down by half of the added height.
            bg.anchoredPosition = new Vector2(0, 3 - SafeAreaPanel.BottomMagin / 2);
            bg.sizeDelta = new Vector2(0, 120 + SafeAreaPanel.BottomMagin);
        }

        private async void OpenUi(GameObjectRef refs)
        {

            // Awake does not await this method, so the header field is set only once creation
            // completes.
            _panelHeader =
                await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            _panelHeader.Init(null, string.Empty, GuiHeader.BackType.Normal);
            _panelHeader?.Hide();
        }

        private async void OpenPanel(ToggleButton btn)
        {
            if (_curChooseBtn != null)
            {
                _curChooseBtn.IsOn = false;
            }
            _curChooseBtn = btn;

            // Panels are created on first selection. Types with no creating case keep a null Panel
            // and come through here again on every selection.
            if (btn.Panel == null)
            {
                uFrameComponent com = null;
                var trans = btn.PanelParent;

                var playBtnType = btn.Type;

                switch (playBtnType)
                {
                    case FooterPanelType.Backpack:
                        break;
                    case FooterPanelType.ScenicSpot:
                        com = await
                            GuiManager.Instance.CreateUIGameObject<ScenicSpotGui>(trans);
                        break;
                    case FooterPanelType.Shop:
                        break;
                    case FooterPanelType.Mine:
                        com = await
                           GuiManager.Instance.CreateUIGameObject<MineGui>(trans);
                        break;
                    case FooterPanelType.Main:
                        break;
                    default:
                        break;
                }
                btn.Panel = com;
                // If another button was selected while creation was awaited, this call stops here
                // so it cannot override the newer selection.
                if (_curChooseBtn != btn)
                {
                    return;
                }
            }
            if (btn.Type == FooterPanelType.Main)
            {
                // A zero scale hides the background without deactivating it; Vector3.one shows it
                // again.
                _panelBg.transform.localScale = Vector3.zero;
                _panelHeader?.Hide();
                Publish(new CloseGuideListEvent());

            }
            else
            {

                _panelBg.transform.localScale = Vector3.one;
                _panelHeader.Show();
                _panelHeader.SetTitle(_panelTitles[btn.Type]);
                // The back handler is replaced on every non-main selection and returns to the main
                // view through the normal click path.
                _panelHeader.BackHandle = () =>
                {
                    _panelHeader.Hide();
                    _panelBg.transform.localScale = Vector3.zero;
                    PanelBtn_Onclick(_maiViewBtn.gameObject);

                };
                if (btn.Type == FooterPanelType.ScenicSpot)
                {
                    var scenicSpotGui = (ScenicSpotGui)btn.Panel;
                    if (scenicSpotGui != null)
                    {
                        scenicSpotGui.Open();
                        // The scenic spot panel's own back action goes through
                        // CloseMainFooterPanelEvent instead, which resets the toggles and hides
                        // the header and background.
                        scenicSpotGui.BackAction = () =>
                        {

                            Publish(new CloseMainFooterPanelEvent());
                        };
                    }

                }
                Publish(new CloseGuideListEvent());
            }
            Publish(new PublicPlaceHideEvent());
            btn.IsOn = true;



            // The selection is recorded before any await, so a repeated click is ignored while the page loads.
            _curChooseBtn = btn;
        }
    }
}
