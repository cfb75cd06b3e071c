/*
 * Collects the points to draw on a map from three sources (places, explore points and public
 * places) and merges points that share a map position so each spot appears once. Each constructor
 * or AddItems overload stores one list, stamps its PlaceType on every item, and clears lists left
 * from earlier loads: the explore overloads clear all three, while the others keep the explore
 * list. GetList returns explore items first, then the places and public places that no explore
 * item covers. The merge marks each covering explore item with the other kind and removes the
 * covered items from the stored lists.
 */
using System;
using System.Collections.Generic;
using TaldeTec;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class PointItems
    {
        private PlaceType _placeType;

        public PointItems(List<PlaceItem> placeItems)
        {
            ResetOutBase();
            placeType = PlaceType.Place;
            _placeItems = new List<PlaceItem>();
            // Stored by reference: MergePoint removes merged items from this same list, and a
            // later reset clears it.
            _placeItems = placeItems;
            SetType(_placeItems, placeType);
        }

        public PointItems(List<ExploreItem> exploreItems)
        {
            placeType = PlaceType.Find;
            Reset();
            _exploreItems = new List<ExploreItem>();
            _exploreItems = exploreItems;
            SetType(_exploreItems, placeType);
        }

        public PointItems(List<PublicItem> publicPlaces, PlaceType placeType = PlaceType.Tenancy)
        {
            ResetOutBase();
            this.placeType = placeType;
            _publicPlaceItems = new List<PublicItem>();
            _publicPlaceItems = publicPlaces;
            SetType(_publicPlaceItems, placeType);
        }

        public PointItems(List<PublicPlaceDto> publicPlaces, PlaceType placeType = PlaceType.Tenancy)
        {
            ResetOutBase();
            this.placeType = placeType;
            _publicPlaceItems = new List<PublicItem>();

            // With no input the public list stays empty and no type is stamped.
            if (publicPlaces == null || publicPlaces.Count <= 0)
                return;
            for (int i = 0; i < publicPlaces.Count; i++)
            {
                // Each dto is wrapped in a new PublicItem, so these items are created here rather
                // than shared with the caller.
                _publicPlaceItems.Add(new PublicItem()
                {
                    publicPlaceDto = publicPlaces[i]
                });
            }
            SetType(_publicPlaceItems, placeType);
        }
        public PlaceType placeType
        {
            get
            {
                return _placeType;
            }
            set
            {
                _placeType = value;
            }
        }

        private List<PlaceItem> _placeItems { get; set;}
        private List<ExploreItem> _exploreItems { get; set; }
        private List<PublicItem> _publicPlaceItems { get; set; }

        public void AddItems(List<PlaceItem> placeItems)
        {
            ResetOutBase();
            placeType = PlaceType.Place;
            _placeItems = new List<PlaceItem>();
            _placeItems = placeItems;
            SetType(_placeItems, placeType);
        }

        public void AddItems(List<ExploreItem> exploreItems)
        {
            placeType = PlaceType.Find;
            // Unlike the other overloads, this clears the place and public lists as well as the
            // old explore list.
            Reset();
            _exploreItems = new List<ExploreItem>();
            _exploreItems = exploreItems;
            SetType(_exploreItems, placeType);
        }

        public void AddItems(List<PublicItem> publicPlaces, PlaceType placeType = PlaceType.Tenancy)
        {
            ResetOutBase();
            this.placeType = placeType;
            _publicPlaceItems = new List<PublicItem>();
            _publicPlaceItems = publicPlaces;
            SetType(_publicPlaceItems, placeType);
        }

        public void AddItems(List<PublicPlaceDto> publicPlaces, PlaceType placeType = PlaceType.Tenancy)
        {
            ResetOutBase();
            this.placeType = placeType;
            _publicPlaceItems = new List<PublicItem>();

            if (publicPlaces == null || publicPlaces.Count <= 0)
                return;
            for (int i = 0; i < publicPlaces.Count; i++)
            {
                _publicPlaceItems.Add(new PublicItem()
                {
                    publicPlaceDto = publicPlaces[i]
                });
            }
            SetType(_publicPlaceItems, placeType);
        }

        /// <summary>
        /// Stamps the given type on each item. A null or empty list is left alone.
        /// </summary>
        public void SetType<T>(List<T> pointItems, PlaceType placeType) where T:PointItem
        {
            if (pointItems != null && pointItems.Count > 0)
            {
                for (int i = 0; i < pointItems.Count; i++)
                {
                    pointItems[i].SetPlaceType(placeType);
                }
            }
        }

        /// <summary>
        /// Clears the stored lists in place. Because they are the lists that were passed in, the
        /// callers' lists become empty as well.
        /// </summary>
        public void Reset()
        {
            if (_exploreItems != null && _exploreItems.Count > 0)
            {
                _exploreItems.Clear();
            }
            if (_placeItems != null && _placeItems.Count > 0)
            {
                _placeItems.Clear();
            }
            if (_publicPlaceItems != null && _publicPlaceItems.Count > 0)
            {
               _publicPlaceItems.Clear();
            }
        }

        /// <summary>
        /// Same as Reset but keeps the explore list, so places and public places can be replaced
        /// while the explore points stay available for merging.
        /// </summary>
        public void ResetOutBase()
        {
            if (_placeItems != null && _placeItems.Count > 0)
            {
                _placeItems.Clear();
            }
            if (_publicPlaceItems != null && _publicPlaceItems.Count > 0)
            {
                _publicPlaceItems.Clear();
            }

        }

        public List<PointItem> GetList()
        {
            List<PointItem> items = new List<PointItem>();

            if (_exploreItems != null && _exploreItems.Count > 0)
            {
                items.AddRange(_exploreItems);
            }
            if (_placeItems != null)
            {
                // The place merge must run before the public merge. It resets each explore item's
                // otherPlaceType to Find and may set it to Place, and the public merge keeps Place
                // unless a public point at the same spot overrides it.
                List<PlaceItem> itemsTemp = MergePoint(_placeItems);
                if (itemsTemp.Count > 0)
                {
                    items.AddRange(itemsTemp);
                }
            }
            if (_publicPlaceItems != null && _publicPlaceItems != null)
            {
                List<PublicItem> itemsTemp = MergePoint(_publicPlaceItems);
                if (itemsTemp.Count > 0)
                {
                    items.AddRange(itemsTemp);
                }
            }
            return items;
        }

        //合并探索列表小物列表
        public List<PlaceItem> MergePoint(List<PlaceItem> placeItems)
        {
            List<PlaceItem> placeL = placeItems;

            List<PlaceItem> removeItems = new List<PlaceItem>();

            for (int i = 0; _exploreItems != null && i < _exploreItems.Count; i++)
            {
                _exploreItems[i].otherPlaceType = PlaceType.Find;
                for (int j = 0; j < placeL.Count; j++)
                {
                    if (_exploreItems[i].exploreTogetherDto == null &&
                        placeL[j].placeTogetherDto == null 
                        && _exploreItems[i].exploreDto[0].PosInUnityMap == placeL[j].placeDto[0].PosInUnityMap)
                    {
                        _exploreItems[i].otherPlaceType = PlaceType.Place;
                        removeItems.Add(placeL[j]);
                    }
                }
            }

            // Removal happens after the scan so the inner loop's indices stay valid. A place
            // matched by two explore items is listed twice, and the Contains check skips the
            // second.
            if (removeItems.Count > 0)
            {
                for (int i = 0; i < removeItems.Count; i++)
                {
                    if (placeL.Contains(removeItems[i]))
                    {
                        placeL.Remove(removeItems[i]);
                    }
                }
            }
            return placeL;
        }

        //合并探索列表公物列表
        public List<PublicItem> MergePoint(List<PublicItem> publicItems)
        {
            List<PublicItem> publicL = publicItems;

            List<PublicItem> removeItems = new List<PublicItem>();

            for (int i = 0; _exploreItems != null && i < _exploreItems.Count; i++)
            {
                // Keeps a Place mark set by the place merge; every other item starts again as
                // Find.
                if (_exploreItems[i].otherPlaceType != PlaceType.Place)
                {
                    _exploreItems[i].otherPlaceType = PlaceType.Find;
                }
                for (int j = 0; j < publicL.Count; j++)
                {
                    if (_exploreItems[i].exploreDto[0].PosInUnityMap == publicL[j].publicPlaceDto.PosInUnityMap)
                    {
                        _exploreItems[i].otherPlaceType = publicL[j].placeType;
                        _exploreItems[i].otherPublicType = (PublicPlaceType)publicL[j].publicPlaceDto.Type;
                        _exploreItems[i].dataDto = publicL[j].publicPlaceDto;
                        removeItems.Add(publicL[j]);
                    }
                }
            }

            if (removeItems.Count > 0)
            {
                for (int i = 0; i < removeItems.Count; i++)
                {
                    if (publicL.Contains(removeItems[i]))
                    {
                        publicL.Remove(removeItems[i]);
                    }
                }
            }
            return publicL;
        }
    }




    /// <summary>
    /// 基本项
    /// </summary>
    public class PointItem
    {
        public PointItem()
        {

        }

        public PlaceType placeType{ get; set; }

        public void SetPlaceType(PlaceType placeType)
        {
            this.placeType = placeType;
        }
    }

    /// <summary>
    /// Explore point. The merge methods fill otherPlaceType, otherPublicType and dataDto with
    /// whatever else sits at its position, and they read only the first entry of exploreDto.
    /// </summary>
    public class ExploreItem : PointItem
    {
        /// <summary>
        /// When set, the point is a grouped one and the place merge skips it.
        /// </summary>
        public RouteExploreTogetherDto exploreTogetherDto;
        public List<ExploreDto> exploreDto = new List<ExploreDto>();
        public PlaceType otherPlaceType;
        public PublicPlaceType otherPublicType;
        public object dataDto;
        public ExploreItem()
        {

        }
    }

}
