/*
 * Fetches collect-exchange entries, items and their states from the REST backend, and keeps two of
 * those lists in memory. SaveAllCollectExchangeToLocal and SaveAllItemToLocal download their list
 * once and index it by Id. GetCollectExchange and GetLocalItem only read those indexes, so they
 * return null until the matching Save call has succeeded. The other Get methods query the server
 * on every call. They return the result payload without checking Success. ExchangeItem posts an
 * exchange and publishes a RefreshMineAwardEvent when the post succeeds.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.IOC;

public class CollectExchangeService : uFrame.Kernel.SystemService {
    
    /// <summary>
    /// Cached list of collect-exchange entries, null until a successful
    /// SaveAllCollectExchangeToLocal call; it is never cleared here.
    /// </summary>
    private System.Collections.Generic.List<TaldeTec.CollectExchangeDto> _allCollects;
    
    private System.Collections.Generic.List<TaldeTec.ItemDto> _allItems;
    
    /// <summary>
    /// Id index over the cached entries, filled only by SaveAllCollectExchangeToLocal and read by
    /// GetCollectExchange.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<int, TaldeTec.CollectExchangeDto> _collectExchangeMap = new System.Collections.Generic.Dictionary<int, TaldeTec.CollectExchangeDto>();
    
    private readonly System.Collections.Generic.Dictionary<int, TaldeTec.ItemDto> _itemMap = new System.Collections.Generic.Dictionary<int, TaldeTec.ItemDto>();
    
    [uFrame.IOC.Inject()]
    public TaldeTec.RestService RestService {
        get;
        set;
    }
    
    [uFrame.IOC.Inject()]
    public TaldeTec.SettingService SettingService {
        get;
        set;
    }
    
    [uFrame.IOC.Inject()]
    public TaldeTec.RouteService RouteService {
        get;
        set;
    }

    public async System.Threading.Tasks.Task<System.Collections.Generic.List<TaldeTec.CollectExchangeDto>> SaveAllCollectExchangeToLocal() {
        // A failed request leaves the cache null, so a later call tries the download again.
        if ((this._allCollects == null)) {
            // The main area id is appended to the query string, so the cached list only covers the
            // area set when this first succeeds.
            var result = await this.RestService.Get<System.Collections.Generic.List<TaldeTec.CollectExchangeDto>>("/services/app/CollectExchange/GetAll?areaId=" + this.SettingService.MainAreaId, null);
            if (result.Success) {
                this._allCollects = result.Result;
                for (int i = 0; (i < this._allCollects.Count); i = (i + 1)) {
                    // If two entries share an Id, the first one in the list keeps the map slot;
                    // the later one is still in the list.
                    if ((this._collectExchangeMap.ContainsKey(this._allCollects[i].Id) == false)) {
                        this._collectExchangeMap.Add(this._allCollects[i].Id, this._allCollects[i]);
                    }
                }
            }
        }
        // Returns the cached list, or null if no download has succeeded yet.
        return this._allCollects;
    }
    
    public async System.Threading.Tasks.Task<System.Collections.Generic.List<TaldeTec.ItemDto>> SaveAllItemToLocal() {
        if ((this._allItems == null)) {
            var result = await this.RestService.Get<System.Collections.Generic.List<TaldeTec.ItemDto>>("/services/app/CollectExchange/GetAllItem", null);
            if (result.Success) {
                this._allItems = result.Result;
                for (int i = 0; (i < this._allItems.Count); i = (i + 1)) {
                    // Unlike the collect-exchange map, Dictionary.Add here throws
                    // ArgumentException if two items share an Id.
                    this._itemMap.Add(this._allItems[i].Id, this._allItems[i]);
                }
            }
        }
        return this._allItems;
    }

    public async System.Threading.Tasks.Task<System.Collections.Generic.List<TaldeTec.CollectExchangeDto>> GetAllCollectExchange() {
        System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
        // Unlike SaveAllCollectExchangeToLocal, the area id goes through the parameter dictionary,
        // and the result is not cached or indexed.
        dic.Add("areaId", this.SettingService.MainAreaId.ToString());
        var result = await this.RestService.Get<System.Collections.Generic.List<TaldeTec.CollectExchangeDto>>("/services/app/CollectExchange/GetAll", dic);
        return result.Result;
    }
    
    /// <summary>
    /// Looks up only the local map, so it returns null until SaveAllCollectExchangeToLocal has
    /// succeeded, and also for unknown ids.
    /// </summary>
    public TaldeTec.CollectExchangeDto GetCollectExchange(int id) {
        return ((this._collectExchangeMap.ContainsKey(id) == true) 
                    ? this._collectExchangeMap[id]
                    : null);
    }

    /// <summary>
    /// The caller chooses the route here, whereas GetHotCollectExchangeStates always uses the main
    /// route from RouteService.
    /// </summary>
    public async System.Threading.Tasks.Task<System.Collections.Generic.List<TaldeTec.CollectExchangeDto>> GetHotCollectExchange(int routeId) {
        var result = await this.RestService.Get<System.Collections.Generic.List<TaldeTec.CollectExchangeDto>>("/services/app/CollectExchange/GetHotCollectExchange?routeId=" + routeId, null);
        return result.Result;
    }

    public async System.Threading.Tasks.Task<System.Collections.Generic.List<TaldeTec.CollectExchangeStateDto>> GetAllCollectExchangeState() {
        System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
        dic.Add("areaId", this.SettingService.MainAreaId.ToString());
        var result = await this.RestService.Get<System.Collections.Generic.List<TaldeTec.CollectExchangeStateDto>>("/services/app/CollectExchange/GetAllStates", dic);
        return result.Result;
    }
    
    public async System.Threading.Tasks.Task<bool> ExchangeItem(int collectExchangeId) {
        // The entry id goes in the query string and no body is sent.
        var result = await this.RestService.Post<bool>("/services/app/CollectExchange/SetCollectExchange?CollectExchangeId=" + collectExchangeId, null);
        if (result.Success) {
            // The event is published only on success, and before the caller sees the returned
            // value.
            this.Publish(new TaldeTec.RefreshMineAwardEvent());
        }
        return result.Result;
    }
    
    public async System.Threading.Tasks.Task<System.Collections.Generic.List<TaldeTec.CollectExchangeStateDto>> GetHotCollectExchangeStates() {
        int mainRouteId = this.RouteService.GetMainRouteId();
        System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
        dic.Add("routeId", mainRouteId.ToString());
        var result = await this.RestService.Get<System.Collections.Generic.List<TaldeTec.CollectExchangeStateDto>>("/services/app/CollectExchange/GetHotCollectExchangeState", dic);
        return result.Result;
    }
    
    /// <summary>
    /// Reads only the map filled by SaveAllItemToLocal, so it returns null before that call
    /// succeeds and for unknown ids.
    /// </summary>
    public TaldeTec.ItemDto GetLocalItem(int itemId) {
        return ((this._itemMap.ContainsKey(itemId) == true) 
                    ? this._itemMap[itemId]
                    : null);
    }
    
    /// <summary>
    /// Asks the server each time and returns an ExchangeItemDto, not the locally cached ItemDto.
    /// </summary>
    public async System.Threading.Tasks.Task<TaldeTec.ExchangeItemDto> GetItem(int itemId) {
        var result = await this.RestService.Get<TaldeTec.ExchangeItemDto>("/services/app/CollectExchange/GetExchangeItem?itemId=" + itemId.ToString(), null);
        return result.Result;
    }
}
