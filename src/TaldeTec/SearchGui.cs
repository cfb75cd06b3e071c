/*
 * Runs the search screen: free-text search, quick category buttons, and a wrapping layout of past
 * searches. Init maps each category button to a place type and wires the handlers. SetArgs asks
 * for search data, and the history arrives later through a refresh event. Searches go out as a
 * SearchPlaceEvent whose callback closes this screen. History tags are pooled in _historys and
 * reused on each refresh.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class SearchGui : BaseGui
    {
        private InputField _searchField;
        private GameObject _historyItemPrefab;
        private readonly List<HistoryItem> _historys = new List<HistoryItem>();
        /// <summary>
        /// _orignPos is the first tag's anchored position. _spacing adds 30 across and 40 down
        /// between tags, and a row wraps once it would pass 740.
        /// </summary>
        private readonly Vector2 _orignPos = new Vector2(0f, -24.5f);
        private readonly Vector2 _spacing = new Vector2(30f, 40f);
        private const float HistoryViewWidth = 740f;

        /// <summary>
        /// Keyed by button object, so the one shared click handler can look up the place type of
        /// the button that fired.
        /// </summary>
        private readonly Dictionary<GameObject, PlaceType> _eventMap = new Dictionary<GameObject, PlaceType>();
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            _historyItemPrefab = refs["HistoryItem"];
            _searchField = refs["SearchField"].GetComponent<InputField>();
            _searchField.onEndEdit.AddListener(SearchEnd);

            EventTriggerListener.Get(refs["CancleBtn"]).OnClick += Cancle_Onclick;
            EventTriggerListener.Get(refs["DeleteBtn"]).OnClick += Delete_Onclick;
            this.OnEvent<RefreshSearchHistoryEvent>().Subscribe(GetSearchHistory).DisposeWith(this);
            
            _eventMap.Add(refs["SceneBtn"],PlaceType.Place);
            _eventMap.Add(refs["RentBtn"],PlaceType.Tenancy);
            _eventMap.Add(refs["ToiletBtn"],PlaceType.Toilet);
            _eventMap.Add(refs["TrafficBtn"],PlaceType.Traffic);
            _eventMap.Add(refs["PhotoBtn"],PlaceType.Photo);
            _eventMap.Add(refs["OnlineBtn"],PlaceType.Online);
            EventTriggerListener.Get(refs["SceneBtn"]).OnClick += Place_OnClick;
            EventTriggerListener.Get(refs["RentBtn"]).OnClick += Place_OnClick;
            EventTriggerListener.Get(refs["ToiletBtn"]).OnClick += Place_OnClick;
            EventTriggerListener.Get(refs["TrafficBtn"]).OnClick += Place_OnClick;
            EventTriggerListener.Get(refs["PhotoBtn"]).OnClick += Place_OnClick;
            EventTriggerListener.Get(refs["OnlineBtn"]).OnClick += Place_OnClick;
        }

        public override void SetArgs()
        {
            base.SetArgs();
            this.Publish(new SetSearchDataEvent());
        }

        private void Place_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            GuiManager.Instance.Close(this);
            this.Publish(new OpenMainFooterPanelEvent(){PanelType = FooterPanelType.Main});
            this.Publish(new ChooseGuideBtnEvent(){Type = _eventMap[obj]});
        }

        private void Cancle_Onclick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("exit");
            GuiManager.Instance.Close(this);
        }

        private void Delete_Onclick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            this.Publish(new DeleteHistoryEvent());
            // Tags are only hidden, not destroyed or removed, so the pool keeps them for the next
            // refresh.
            foreach (HistoryItem item in _historys)
            {
                item.gameObject.SetActive(false);
            }
        }

        private void SearchEnd(string content)
        {
            // Only a search confirmed on the touch keyboard, or with Enter where there is no touch
            // keyboard, runs; losing focus or cancelling just clears the field.
            var keyboard = _searchField.touchScreenKeyboard;
            if (keyboard == null
                ? (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                : keyboard.status == TouchScreenKeyboard.Status.Done)
            {
                // The callback ignores its argument, switches the footer back to the main panel
                // and closes this screen.
                this.Publish(new SearchPlaceEvent(){SearchName = content,SearchCallback = b =>
                {
                    this.Publish(new OpenMainFooterPanelEvent(){PanelType = FooterPanelType.Main});
                    GuiManager.Instance.Close(this);
                }});
            }
            // The field is cleared on every end-edit, whether or not a search was published.
            _searchField.text = string.Empty;
        }

        private void GetSearchHistory(RefreshSearchHistoryEvent evt)
        {
            foreach (HistoryItem item in _historys)
            {
                item.gameObject.SetActive(false);
            }
            // A null list leaves every tag hidden.
            if (evt.Historys == null)
            {
                return;
            }
            float posX = 0f;
            int count = evt.Historys.Count;
            int lineNum = 0;
            for (int i = 0; i < count; i++)
            {
                HistoryItem item;
                // Reuses the pooled tag at this index if there is one. Otherwise it clones the
                // prefab under the prefab's own parent and adds the clone to the pool.
                if (_historys.Count > i)
                {
                    item = _historys[i];
                }
                else
                {
                    item = Instantiate(_historyItemPrefab).GetComponent<HistoryItem>();
                    item.transform.SetParent(_historyItemPrefab.transform.parent,false);
                    _historys.Add(item);
                }
                // History is read in reverse, so the last entry in the list is shown first.
                item.Content.text = evt.Historys[count - i - 1].Name;
                // The handler is replaced on each refresh, so a reused tag drops its old handler;
                // it searches the tag's current text.
                item.OnClick = () =>
                {
                    this.Publish(new SearchPlaceEvent(){SearchName = item.Content.text,SearchCallback = b =>
                    {
                        GuiManager.Instance.Close(this);
                    }});
                };
                item.ResetSize();
                float itemWidth = item.Size.x + _spacing.x;
                float itemHeight = item.Size.y + _spacing.y;
                // Wraps when this tag plus its spacing would overflow the row. With posX 600 and a
                // tag 120 wide, 150 + 600 = 750 > 740, so the tag starts the next row at x 0.
                if (itemWidth + posX > HistoryViewWidth)
                {
                    posX = 0f;
                    ++lineNum;
                }
                // Each row moves down by the current tag's height plus 40, times the row number: a
                // 60-high tag on row 2 lands at y -24.5 - 200 = -224.5.
                item.RectTransform.anchoredPosition = _orignPos + new Vector2(posX, -itemHeight * lineNum);
                
                posX += itemWidth;

                item.gameObject.SetActive(true);
            }
        }
    }
}
