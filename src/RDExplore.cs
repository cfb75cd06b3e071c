/*
 * Loads the explore entries of a route, the explore states for the main area and the figures of
 * each explore, then shows one row per explore. InitData awaits every fetch in turn, sizes the
 * ItemList and binds each row through an RDexploreItem bundle. OnItemList places the rows and sets
 * up each RDExploreItem.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class RDExplore :LayoutBaseItem
{
    private RouteDto routeDto;

    private List<ExploreDto> exploreDtos;
    private List<ExploreStateDto> exploreStateDtos;
    
    private List<List<FigureDto>> figureDtos;

    /// <summary>
    /// Resolved from the uFrame container the first time InitData needs it.
    /// </summary>
    private FigureService FigureService;

    private ItemList itemList;
    // Awake: the route can fill the lists as soon as the screen opens
    public override void Awake()
    {
        itemList=transform.Find("Explores").GetComponent<ItemList>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ResetData()
    {
        itemList.Reset();
    }

    public async void InitData(RouteService routeservice,RouteDto routeDto)
    {
        exploreDtos=new List<ExploreDto>();
        exploreStateDtos=new List<ExploreStateDto>();
        figureDtos=new List<List<FigureDto>>();
        exploreDtos= await  routeservice.GetRouteExploreByIdAsync(routeDto.Id);
        
        // The states are fetched by the main area id from the settings, not by route, and are
        // paired with the explores by position.
        exploreStateDtos=await  routeservice.GetAreaExploreStates(routeservice.SettingService.MainAreaId);

        
        
        // Each request is awaited before the next one starts, so figureDtos[i] always belongs to
        // exploreDtos[i].
        for (int i = 0; i < exploreDtos.Count; i++)
        {
            if (FigureService==null)
            {
                FigureService= uFrameKernel.Container.Resolve<FigureService>() ;
            }
            List<FigureDto> figureDto = await FigureService.GetFigureByExploreId(exploreDtos[i].Id);
            figureDtos.Add(figureDto);
        }



        itemList.Reset(exploreDtos.Count);
        for (int i = 0; i < exploreDtos.Count; i++)
        {
            // Index i is used in all three lists, so exploreStateDtos needs at least as many
            // entries as exploreDtos.
            RDexploreItem rDexploreItem=new RDexploreItem()
            {
                exploreDto = exploreDtos[i],
                exploreStateDto = exploreStateDtos[i],
                figureDto = figureDtos[i]
            };
            itemList.RefreshData<RDexploreItem>(i, rDexploreItem, OnItemList, true);
        }
        
        // 100 plus 335 per row, so 4 explores give 1440; 335 matches the row spacing in
        // OnItemList.
        transform.GetComponent<RectTransform>().sizeDelta=new Vector2(transform.GetComponent<RectTransform>().sizeDelta.x,100+exploreDtos.Count*335);

    }

    private void OnItemList(int index,RDexploreItem RDexploreItem,GameObject obj)
    {
        obj.transform.localPosition = new Vector3(0, index * -335, 0);

        RDExploreItem rDExploreItem = obj.GetComponent<RDExploreItem>();
        // InitUI runs only when the component is first added; reused objects only get InitData.
        if (rDExploreItem == null)
        {
            rDExploreItem = obj.AddComponent<RDExploreItem>();
            rDExploreItem.InitUI();
            
        }
        rDExploreItem.InitData(index,RDexploreItem);
        
    }
}
