/*
 * Shows one exploration entry in a place's details together with its figures. Awake resolves
 * FigureService from the uFrame container. InitData stores the exploration, hides itself if either
 * input is null, and otherwise fetches the figures for that exploration's Id and fills the
 * ItemList. The ExploreBtn command opens OnlyPointInfoGui for the stored exploration and closes
 * the comments and place-detail GUIs. OnDisable clears the list.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PDExploreItem : PDExploreItemBase
    {
        [SerializeField] private ItemList _figurList;
        private ExploreDto _exploreDto;
        private List<FigureDto> _figureDatas;
        private FigureService _figureService;

        public override void Awake()
        {
            base.Awake();
            _figureService = uFrameKernel.Container.Resolve<FigureService>();
        }

        public override void Bind(ViewBase view)
        {
            base.Bind(view);
            ViewBindings.BindCommandExecuted<ExploreBtnCommand>(View, PlaceDetailInfo.ExploreBtn, p =>
            {
                // Uses the _exploreDto from the most recent InitData, passing 1 and its Id as the
                // open arguments.
                GuiManager.Instance.OpenBack<OnlyPointInfoGui>(new object[] { 1, _exploreDto.Id });
                GuiManager.Instance.Close("CommentsGui");
                GuiManager.Instance.Close("PlaceDetailGui");
            });
        }

        public async void InitData(PlaceExploreDto placeExploreDto, ExploreDto exploreDto)
        {
            _exploreDto = exploreDto;
            // _exploreDto is assigned before this check, so a null input also clears the stored
            // exploration.
            if (exploreDto == null || placeExploreDto == null)
            {
                gameObject.SetActive(false);
                return;
            }
            else
            {
                gameObject.SetActive(true);
            }
            _figureDatas = await _figureService.GetFigureByExploreId(exploreDto.Id);
            // A null result returns without touching _figurList, so it keeps whatever it held
            // before.
            if (_figureDatas == null)
            {
                return;
            }
            // The figure list is hidden when the exploration has zero figures.
            _figurList.gameObject.SetActive(_figureDatas.Count > 0);
            for (int i = 0; i < _figureDatas.Count; i++)
            {
                _figurList.Refresh<int>(i, i, (index, obj) =>
                {
                    var script = obj.GetComponent<PdExploreFigureItem>();
                    script.SetData(_figureDatas[index]);
                });
            }
        }

        public void OnDisable()
        {
            _figurList.Reset();
           gameObject.SetActive(false);
        }
    }
}
