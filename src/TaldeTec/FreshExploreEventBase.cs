/*
 * Carries four integers, RouteId, ExploreId, ExploreType and ExploreSubType, as a published event,
 * and converts them to and from JSON. Serialize writes every field under its property name and
 * Deserialize reads them back by those same names, so the two methods must change together. The
 * controller fills ExploreType from an enum cast to int.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace TaldeTec
{
    public class FreshExploreEventBase : uFrame.MVVM.IJSonSerializable
    {
        /// <summary>
        /// Plain backing fields; the properties add no checks, so any int, negatives included, is
        /// accepted.
        /// </summary>
        private int _RouteId;
        private int _ExploreId;
        private int _ExploreType;
        private int _ExploreSubType;
        public int RouteId
        {
            get { return _RouteId; }
            set { _RouteId = value; }
        }

        public int ExploreId
        {
            get { return _ExploreId; }
            set { _ExploreId = value; }
        }

        public int ExploreType
        {
            get { return _ExploreType; }
            set { _ExploreType = value; }
        }

        public int ExploreSubType
        {
            get { return _ExploreSubType; }
            set { _ExploreSubType = value; }
        }

        /// <summary>
        /// Serializes the object to a json string.
        /// </summary>
        public virtual string Serialize()
        {
            // Each value is wrapped as JSONData under its property name; for example RouteId 2,
            // ExploreId 7, ExploreType 1 and ExploreSubType 0 give four keys holding those
            // numbers.
            var jsonClass = new uFrame.Json.JSONClass();

            jsonClass.Add("RouteId", new uFrame.Json.JSONData(RouteId));
            jsonClass.Add("ExploreId", new uFrame.Json.JSONData(ExploreId));
            jsonClass.Add("ExploreType", new uFrame.Json.JSONData(ExploreType));
            jsonClass.Add("ExploreSubType", new uFrame.Json.JSONData(ExploreSubType));
            return jsonClass.ToString();
        }
        /// <summary>
        /// Deserializes the json into this class instance.
        /// </summary>
        public virtual void Deserialize(string json)
        {
            var jsonNode = uFrame.Json.JSON.Parse(json);
            // Only keys the parser reports as present are assigned; a missing key keeps the
            // current value, so parsing {"RouteId":3} into a new instance gives RouteId 3 and the
            // other three fields 0.
            if (jsonNode["RouteId"] != null)
            {
                RouteId = jsonNode["RouteId"].AsInt;
            }

            if (jsonNode["ExploreId"] != null)
            {
                ExploreId = jsonNode["ExploreId"].AsInt;
            }

            if (jsonNode["ExploreType"] != null)
            {
                ExploreType = jsonNode["ExploreType"].AsInt;
            }

            if (jsonNode["ExploreSubType"] != null)
            {
                ExploreSubType = jsonNode["ExploreSubType"].AsInt;
            }
        }
    }
}
