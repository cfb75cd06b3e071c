/*
 * A local settings store that keeps one SettingData object in memory and writes the whole object
 * through PersistenceService on every change. Setup must run first: it publishes the static
 * Instance and loads the stored object, or a new one when Load returns null. Every property setter
 * assigns one field and saves at once, so several changes in a row mean one save each. The
 * search-history region keeps up to five recent entries, unique by PlaceId, and drops entries once
 * they are a full day old.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FensaBex.Common;

using uFrame.Kernel;
using uFrame.IOC;


namespace TaldeTec
{
    //本地配置服务
    public class SettingService : SystemService
    {
        /// <summary>
        /// The whole persisted settings record. Every accessor reads or writes this one instance,
        /// and it stays null until Setup runs.
        /// </summary>
        private SettingData _settingData;
        
        [Inject] public PersistenceService PersistenceService;

        /// <summary>
        /// Assigned in Setup; a later Setup call replaces it.
        /// </summary>
        public static SettingService Instance;

        public string UserName
        {
            get { return _settingData.UserName; }
            set
            {
                _settingData.UserName = value;
                PersistenceService.Save(_settingData);
            }
        }

        public long UserId {
            get { return _settingData.UserId; }
            set
            {
                _settingData.UserId = value;
                PersistenceService.Save(_settingData);
            }
        }

        public string Token
        {
            // The token is held Base64-encoded and decoded on each read. The setter encodes the
            // value before saving, so values set here are stored encoded.
            get { return Utils.Base64Decode(_settingData.Token); }
            set
            {
                _settingData.Token = Utils.Base64Encode(value);
                PersistenceService.Save(_settingData);
            }
        }

        public float MusicVolume
        {
            get { return _settingData.MusicVolume; }
            set
            {
                _settingData.MusicVolume = value;
                PersistenceService.Save(_settingData);
            }
        }

        public float VoiceVolume
        {
            get { return _settingData.VoiceVolume; }
            set
            {
                _settingData.VoiceVolume = value;
                PersistenceService.Save(_settingData);
            }
        }

        public bool Shake
        {
            get { return _settingData.Shake; }
            set
            {
                _settingData.Shake = value;
                PersistenceService.Save(_settingData);
            }
        }

        public bool IsNotFirstEnter
        {
            get { return _settingData.IsNotFirstEnter; }
            set{
                _settingData.IsNotFirstEnter = value;
                PersistenceService.Save(_settingData);
            }
        }

        public bool IsFirtInArPhoto
        {
            get { return _settingData.IsFirstInArPhoto; }
            set
            {
                _settingData.IsFirstInArPhoto = value;
                PersistenceService.Save(_settingData);
            }
        }

        public bool IsGuideEnd
        {
            get { return _settingData.IsGuideEnd; }
            set
            {
                _settingData.IsGuideEnd = value;
                PersistenceService.Save(_settingData);
            }
        }
        public int MainRouteId
        {
            get { return _settingData.MainRouteId; }
            set
            {
                _settingData.MainRouteId = value;
                PersistenceService.Save(_settingData);
            }
        }

        public int MainAreaId
        {
            get { return _settingData.MainAreaId; }
            set
            {
                _settingData.MainAreaId = value;
                PersistenceService.Save(_settingData);
            }
        }

        public int RecommendPathId
        {
            get { return _settingData.RecommendPath; }
            set
            {
                _settingData.RecommendPath = value;
                PersistenceService.Save(_settingData);
            }
        }
        public int RecommendPlaceId
        {
            get { return _settingData.RecommendPlace; }
            set
            {
                _settingData.RecommendPlace = value;
                PersistenceService.Save(_settingData);
            }
        }
        public int LastRecommendPlaceId
        {
            get { return _settingData.LastRecommendPlace; }
            set
            {
                _settingData.LastRecommendPlace = value;
                PersistenceService.Save(_settingData);
            }
        }
        public bool IsPathComplete
        {
            get { return _settingData.IsPathComplete; }
            set 
            { 
                _settingData.IsPathComplete = value;
                PersistenceService.Save(_settingData);
            }
        }
        public bool IsNotFirstScan
        {
            get { return _settingData.IsNotFirstScan; }
            set
            {
                _settingData.IsNotFirstScan = value;
                PersistenceService.Save(_settingData);
            }
        }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
            // The ?? operator falls back to a default record when Load returns null, for example
            // when nothing was saved yet.
            _settingData = PersistenceService.Load<SettingData>() ?? new SettingData();
        }

        /// <summary>
        /// Returns true only on the first call for a given arType, recording that type and saving
        /// at that moment; every later call with the same type returns false without saving. For
        /// example, calls with 2, 2, 3 return true, false, true.
        /// </summary>
        public bool IsArGuideComplete(int arType)
        {
            // A loaded record may have no list yet, so it is created here before use.
            if (_settingData.IsArsGuideComplete == null)
            {
                _settingData.IsArsGuideComplete = new List<int>();
            }
            if(!_settingData.IsArsGuideComplete.Contains(arType))
            {
                _settingData.IsArsGuideComplete.Add(arType);
                PersistenceService.Save(_settingData);
                return true;
            }
            return false;
        }

        public long LastUserId
        {
            get { return _settingData.LastUserId; }
            set
            {
                _settingData.LastUserId = value;
                PersistenceService.Save(_settingData);
            }
        }

        #region 搜索缓存相关

        
        /// <summary>
        /// Returns null when no history exists. Otherwise it returns the stored list itself after
        /// pruning stale entries, so a caller that changes the returned list also changes the
        /// settings.
        /// </summary>
        public List<SearchData> GetSearchHistory()
        {
            if (_settingData.SearchHistory == null)
            {
                return null;
            }
            var datas = _settingData.SearchHistory;
            List<SearchData> oldDatas = new List<SearchData>();
            foreach (var data in datas)
            {
                // TimeSpan.Days is the whole-day part of the difference, so 23h59m gives 0 and is
                // kept, while 25h gives 1 and is removed. A CacheTime a day or more in the future
                // gives a negative, nonzero Days and is also removed.
                if ((DateTime.Now - data.CacheTime).Days != 0)//已经过了24J小时是 不会减少为0
                {
                    oldDatas.Add(data);
                }
            }

            // Stale entries are collected first and removed afterward, because removing from the
            // list while enumerating it would throw. The save happens only when something was
            // actually removed.
            if (oldDatas.Count > 0)
            {
                foreach (var o in oldDatas)
                {
                    if (datas.Contains(o))
                    {
                        datas.Remove(o);
                    }
                }
                PersistenceService.Save(_settingData);
            }
            
            return datas;
        }

        /// <summary>
        /// Maintains a list ordered oldest first, newest last, holding at most five entries unique
        /// by PlaceId. The incoming data always ends up at the end of the list.
        /// </summary>
        public void CacheSearchHistory(SearchData data)
        {
            if (_settingData.SearchHistory == null)
            {
                _settingData.SearchHistory = new List<SearchData>();
            }
            var searchHistory = _settingData.SearchHistory;

            // The incoming object itself is stamped with the current time, which GetSearchHistory
            // later uses for expiry.
            data.CacheTime = DateTime.Now;

            bool last = false;//判断列表中是否存在该条数据

            // Only the first entry with a matching PlaceId is removed. The break stops the loop,
            // because RemoveAt shifts the later indices down.
            for (int i = 0; i < searchHistory.Count; i++)
            {
                if (searchHistory[i].PlaceId == data.PlaceId)
                {
                    last = true;

                    searchHistory.RemoveAt(i);//从原位置移除 放入到最新的值得位置

                    break;
                }
            }

            if (!last)
            {
                // For example, a list of five entries plus a new PlaceId drops index 0 and then
                // appends, keeping five. A repeated PlaceId never evicts anything, because
                // removing its old copy already made room.
                if (searchHistory.Count >= 5)
                {
                    searchHistory.RemoveAt(0);//保证5个缓存数据为最新的数据
                }
            }
            
            searchHistory.Add(data);
            PersistenceService.Save(_settingData);
        }


        /// <summary>
        /// Empties the list in place and saves. It does nothing when no history list exists.
        /// </summary>
        public void ClearSearchHistory()
        {
            if (_settingData.SearchHistory != null)
            {
                _settingData.SearchHistory.Clear();
                PersistenceService.Save(_settingData);
            }
            
        }

        #endregion
    }
}
