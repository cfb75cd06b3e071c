/*
 * Plain data classes for items: ExchangeDto holds only an id, while ExchangeItemDto and ItemDto
 * share name, icon, intro, type and grade fields.
 */
using System;

namespace TaldeTec
{
    public class ExchangeDto
    {
        public int Id {get;set;}
    }

    public class ExchangeItemDto
    {
        public int Id {get;set;}
        public string Name {get;set;}
        public string IconName {get;set;}
        public string Intro {get;set;}
        /// <summary>
        /// GetTime is nullable, so an item may have no time set.
        /// </summary>
        public Nullable<DateTime> GetTime {get;set;}
        public bool IsUse {get;set;}
        public ExchangeItemType Type {get;set;}
        public int Grade {get;set;}
    }

    public class ItemDto
    {
        public int Id {get;set;}
        public string Name {get;set;}
        public string IconName {get;set;}
        public string Intro {get;set;}
        public ExchangeItemType Type {get;set;}
        public int Grade {get;set;}
        public bool ByGrade {get;set;}
    }
}
