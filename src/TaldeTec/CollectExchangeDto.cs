/*
 * Plain data shapes for collection exchanges: CollectExchangeDto describes one exchange and the
 * materials it needs, and CollectExchangeStateDto carries a fetched state whose IsMaterialObtains
 * flags line up by index with ExchangeMaterials.
 */
using System;

namespace TaldeTec
{
    public class CollectExchangeDto
    {
        public int Id {get;set;}
        public int RouteId {get;set;}
        public bool InMainRoute {get;set;}
        public ExchangeMaterialType Type {get;set;}
        public ExchangeMaterialDto[] ExchangeMaterials {get;set;}
        public int Level {get;set;}
        public int ExchangeItemId {get;set;}
        public CollectExchangeState State {get;set;}
    }

    /// <summary>
    /// Uses public fields; IsObtain is overwritten from the fetched state on each refresh.
    /// </summary>
    public class ExchangeMaterialDto
    {
        public int FigureId;
        public bool IsObtain;
    }

    public class CollectExchangeStateDto
    {
        public bool InMainRoute {get;set;}
        public int CollectExchangeId {get;set;}
        public bool[] IsMaterialObtains {get;set;}
        public int Level {get;set;}
        public CollectExchangeState State {get;set;}
    }
}
