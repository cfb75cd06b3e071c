/*
 * Drives the bottom panel that lists places of one type, nearest first. SetRuleAsync picks the
 * mode: types with an entry in _ruleMap list public places per sub-type, others list all places. A
 * type with two or more sub-types shows the "HadRule" panel with one tab per sub-type; otherwise
 * the "Rule" panel is shown. Both table views share the same row and click callbacks, which read
 * from _publicPlaceDatas when _ruleDatas is set and from _placeDatas otherwise. Loads are async,
 * and a version counter drops results of loads that a newer one has overtaken.
 */
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PPlaceBottomViewGui : uFrameComponent
    {
        public RectTransform RuleContent;
        public RectTransform HadRuleContent;

        public Transform Top { get; private set; }

        void Awake()
        {
            // All keyed children must exist on the prefab; both tables start with zero rows until
            // a type is set.
            GameObjectRef _refs = GetComponent<GameObjectRef>();

            _hadRule = _refs["HadRule"];
            _rule = _refs["Rule"];
            _trafficline = _refs["Trafficline"];
            Top = _refs["Top"].GetComponent<RectTransform>();
            RuleContent = _refs["RuleContent"].GetComponent<RectTransform>();
            HadRuleContent = _refs["HadRuleContent"].GetComponent<RectTransform>();
            _itemlistBtns = _refs["btns"].GetComponent<ItemList>();
            _tableViewHadRule = _refs["TableViewHadRule"].GetComponent<TableView>();
            _tableViewHadRule.SetItemCallBack += OnItemCallBack;
            _tableViewHadRule.SetOnClickBack += OnClickBack;
            _tableViewHadRule.InitList(0);

            _tableView = _refs["TableView"].GetComponent<TableView>();
            _tableView.SetItemCallBack += OnItemCallBack;
            _tableView.SetOnClickBack += OnClickBack;
            _tableView.InitList(0);

            // A place-list refresh reloads the last type set; before any SetRuleAsync call that is
            // the enum's default value. The subscription is disposed with this component.
            this.OnEvent<RefreshPlaceListEvent>().Subscribe((p) => {
                SetRuleAsync(_curPlaceType);
            }).DisposeWith(this);
        }

        private void OnItemCallBack(GameObject obj, int index)
        {
            // The data source follows _ruleDatas, not which table is calling, so index must be a
            // row of the list last loaded.
            if (_ruleDatas != null)
            {
                obj.transform.Find("ScenicSpot").GetComponent<Text>().text = _publicPlaceDatas[index].name;

                float dis = _publicPlaceDatas[index].dis;
                // A distance of -1 hides the metre part; public places then show only the address,
                // places show nothing.
                if (dis != -1)
                {
                    obj.transform.Find("distance").GetComponent<Text>().text =
                        string.Format("{0}米|{1}", dis, _publicPlaceDatas[index].address);
                }
                else
                {
                    obj.transform.Find("distance").GetComponent<Text>().text =
                        string.Format("{0}", _publicPlaceDatas[index].address);
                }
            }
            else
            {
                obj.transform.Find("ScenicSpot").GetComponent<Text>().text = _placeDatas[index].name;

                float dis = _placeDatas[index].dis;
                if (dis != -1)
                {
                    obj.transform.Find("distance").GetComponent<Text>().text = string.Format("{0}米", dis);
                }
                else
                {
                    obj.transform.Find("distance").GetComponent<Text>().text = string.Empty;
                }
            }
        }

        private void OnClickBack(GameObject obj, int index)
        {
            // Publishes the id of the clicked row's public place or place, by the same mode test
            // as the row callback.
            if (_ruleDatas != null)
            {
                this.Publish(new ClickPublicPlaceEvent {PublicPlaceId = _publicPlaceDatas[index].publicPlaceDto.Id});
            }
            else
            {
                this.Publish(new ClickPlaceEvent { PlaceId = _placeDatas[index].placeDto.Id });
            }
        }

        private List<PublicPlaceData> _publicPlaceDatas;
        private List<PlaceData> _placeDatas;
        private TableView _tableViewHadRule;
        private TableView _tableView;
        private GameObject _trafficline;
        private GameObject _hadRule;
        private GameObject _rule;
        private ItemList _itemlistBtns;
        private List<RuleData> _ruleDatas;
        /// <summary>
        /// Only Toilet and Traffic have sub-types; Toilet has one, Traffic has two tabs (bus and
        /// subway), and any other type falls back to the plain place list.
        /// </summary>
        readonly Dictionary<PlaceType, List<RuleData>> _ruleMap = new Dictionary<PlaceType, List<RuleData>>
        {
            {PlaceType.Toilet, new List<RuleData> {new RuleData(PublicPlaceType.Toilet, "公厕")}},
            {PlaceType.Traffic, new List<RuleData> {new RuleData(PublicPlaceType.Bus, "公交车"),new RuleData(PublicPlaceType.Subway, "地铁")}}
        };

        /// <summary>
        /// True when the single-list "Rule" panel is used, false for the tabbed "HadRule" panel.
        /// </summary>
        private bool _isRule;

        /// <summary>
        /// Runs synchronously but starts an async load whose rows arrive later.
        /// </summary>
        public void SetRuleAsync(PlaceType placeType)
        {
            _curPlaceType = placeType;
            if (_ruleMap.ContainsKey(placeType))
            {
                _ruleDatas = _ruleMap[placeType];
            }
            else
            {
                _ruleDatas = null;
            }

            // Tenancy and Traffic reset the "HadRule" drag content, every other type resets
            // "Rule".
            if (placeType == PlaceType.Tenancy || placeType == PlaceType.Traffic)
            {
                this.Publish(new ResetDragNestContentEvent { PanelName = "HadRule" });
            }
            else
            {
                this.Publish(new ResetDragNestContentEvent { PanelName = "Rule" });
            }

            // Traffic: 2 entries so _isRule is false and tabs show; Toilet: 1 entry so _isRule is
            // true; a type with no entry: null so _isRule is true.
            _isRule = _ruleDatas == null || !(_ruleDatas.Count > 1);
            _hadRule.SetActive(!_isRule);
            _rule.SetActive(_isRule);


            _itemlistBtns.Reset();
            // One tab button is built per sub-type, and the first sub-type is loaded straight
            // away.
            if (_ruleDatas != null)
            {
                for (int i = 0; i < _ruleDatas.Count; i++)
                {
                    _itemlistBtns.Refresh(i, i, OnPublicPlaceRuleItem);
                }
                SetPublicPlace(_ruleDatas[0].index);
            }
            else
            {
                SetPlace();
            }
        }

        /// <summary>
        /// Each tab is placed 140 units right of the previous one, so index 2 sits at x = 280.
        /// </summary>
        private void OnPublicPlaceRuleItem(int index, GameObject goItem)
        {
            var data = _ruleDatas[index];
            goItem.GetComponent<Text>().text = data.data;

            goItem.transform.localPosition = new Vector3( index* 140,0, 0);

            // The closure keeps this tab's data and object, so a click slides the underline under
            // it and loads its sub-type.
            EventTriggerListener.Get(goItem).OnClickCallback = (go) =>
            {
                _trafficline.transform.DOMoveX(goItem.transform.position.x, 0.4f);
                SetPublicPlace(data.index);
            };
            // The underline starts under the first tab.
            if (index == 0)
            {
                _trafficline.transform.DOMoveX(goItem.transform.position.x, 0.4f);
            }
            goItem.SetActive(true);
        }
        /// <summary>
        /// When set, this is called once per frame from Update.
        /// </summary>
        public System.Action UpdateHeader;
        private void Update()
        {
            if (UpdateHeader == null) return;
            UpdateHeader();
        }
        private PlaceType _curPlaceType;
        /// <summary>
        /// Raised by each load before its await; a load whose number no longer matches after the
        /// await drops its result.
        /// </summary>
        private int _loadVersion;

        async void SetPlace()
        {
            // The list is replaced and the visible table emptied before the await, so no stale
            // row count is drawn against the empty list while loading.
            int version = ++_loadVersion;
            _placeDatas = new List<PlaceData>();
            if (!_isRule)
            {
                _tableViewHadRule.ReLoad(0, true, true);
            }
            else
            {
                _tableView.ReLoad(0, true, true);
            }

            var dtos = await PlaceService.Instance.GetAllPlaces(true);
            // Example: a bus load takes 1, then a subway tab click takes 2, so when the bus result
            // arrives 1 != 2 and it returns, leaving the subway load to fill the list.
            if (version != _loadVersion) return;

            // On null the list and table stay empty.
            if (dtos == null) return;

            for (int i = 0; i < dtos.Count; i++)
            {
                var data = new PlaceData()
                {
                    index = i,
                    name = dtos[i].Name,
                    address = dtos[i].ARDetailsImageName,
                    placeDto = dtos[i],
                    dis = MapService.Instance.DistanceLocation(0, dtos[i].PosInUnityMapUI)
                };

                _placeDatas.Add(data);
            }
            

            for (int i = 0; i < _placeDatas.Count; i++)
            {
                float dis = -1;
                    // Distance is measured from location 0 to the place's map position, the same
                    // value as in the initializer above.
                    dis = MapService.Instance.DistanceLocation(0, _placeDatas[i].placeDto.PosInUnityMapUI);
                _placeDatas[i].dis = dis;
            }

            // Ascending sort puts nearest first; entries with -1 sort before all non-negative
            // distances.
            _placeDatas.Sort((x, y) => x.dis.CompareTo(y.dis));
            // The visible table is chosen again after the await, from the current _isRule.
            if (!_isRule)
            {
                _tableViewHadRule.ReLoad(_placeDatas.Count, true, true);
            }
            else
            {
                _tableView.ReLoad(_placeDatas.Count, true, true);
            }
        }

        /// <summary>
        /// Same flow as SetPlace, but for public places of one sub-type, showing their address.
        /// </summary>
        async void SetPublicPlace(PublicPlaceType publicPlaceType)
        {
            int version = ++_loadVersion;
            _publicPlaceDatas = new List<PublicPlaceData>();
            if (!_isRule)
            {
                _tableViewHadRule.ReLoad(0, true, true);
            }
            else
            {
                _tableView.ReLoad(0, true, true);
            }

            var dtos = await PublicPlaceService.Instance.GetPublicPlacesByType((int)publicPlaceType, false);
            if (version != _loadVersion) return;

            // On null the list stays empty and the table is reloaded with zero rows.
            if (dtos != null)
            {
                for (int i = 0; i < dtos.Count; i++)
                {
                    var data = new PublicPlaceData()
                    {
                        index = i,
                        name = dtos[i].Name,
                        address = dtos[i].Address,
                        publicPlaceDto = dtos[i],
                        dis = MapService.Instance.DistanceLocation(0, dtos[i].PosInUnityMapUI)
                    };
                    _publicPlaceDatas.Add(data);
                }
            }

            for (int i = 0; i < _publicPlaceDatas.Count; i++)
            {
                _publicPlaceDatas[i].dis = MapService.Instance.DistanceLocation(0, _publicPlaceDatas[i].publicPlaceDto.PosInUnityMapUI);
            }

            _publicPlaceDatas.Sort((x, y) => x.dis.CompareTo(y.dis));
            if (!_isRule)
            {
                _tableViewHadRule.ReLoad(_publicPlaceDatas.Count, true, true);
            }
            else
            {
                _tableView.ReLoad(_publicPlaceDatas.Count, true, true);
            }
        }
    }

    /// <summary>
    /// One tab of a place type: the public place sub-type it loads and the label text shown on it.
    /// </summary>
    public class RuleData
    {
        public PublicPlaceType index;
        public string data;
        public RuleData(PublicPlaceType index, string data)
        {
            this.index = index;
            this.data = data;
        }
    }

    /// <summary>
    /// Row model for a public place; index is its position in the service result before sorting.
    /// </summary>
    public class PublicPlaceData
    {
        public int index;
        public float dis;
        public string address;
        public string name;
        public PublicPlaceDto publicPlaceDto;
    }

    /// <summary>
    /// Row model for a place; address is filled from the place's AR details image name.
    /// </summary>
    public class PlaceData
    {
        public int index;
        public float dis;
        public string address;
        public string name;
        public PlaceDto placeDto;
    }
}
