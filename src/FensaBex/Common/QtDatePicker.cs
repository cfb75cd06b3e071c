/*
 * Day, month and year picker built on three scroll lists. Start sets the year range from 1900 to
 * last year and scrolls each list to DefaultDate. After that, a year or month change resizes the
 * day list to that month's length. The combined value is then compared with CurrentDate and, if it
 * differs, published through OnDateChanged.
 */
using System;
using UnityEngine;

namespace FensaBex.Common
{
    public class QtDatePicker : MonoBehaviour
    {
        [SerializeField]
        private DateScrollList mDayList;
        [SerializeField]
        private DateScrollList mMonthList;
        [SerializeField]
        private DateScrollList mYearList;

        /// <summary>
        /// Read once in Start, so it must be set before then.
        /// </summary>
        public DateTime DefaultDate { get; set; }
        public DateTime CurrentDate { get; private set; }
        public event Action<DateTime> OnDateChanged;

        /// <summary>
        /// Handlers are attached in Awake so they are in place before Start positions the lists.
        /// </summary>
        public void Awake()
        {
            mYearList.OnChangeValue += YearList_OnChangeValue;
            mMonthList.OnChangeValue += MonthList_OnChangeValue;
            mDayList.OnChangeValue += DayList_OnChangeValue;
        }

        public void Start()
        {
            InitDate();
        }

        private void InitDate()
        {
            mYearList.isInit = true;
            mMonthList.isInit = true;
            mDayList.isInit = true;
            mYearList.SetBounds(1900, DateTime.Now.Year - 1);
            mMonthList.SetBounds(1, 12);
            var day = DateTime.DaysInMonth(DefaultDate.Year, DefaultDate.Month);
            mDayList.SetBounds(1, day);
            // Each index counts back from the last item by the distance to the upper bound. For
            // example, a default year 5 below the upper bound gives index Count - 6.
            mYearList.ScrollTo(mYearList.mItemList.Count - (DateTime.Now.Year - 1 - DefaultDate.Year) - 1);
            mMonthList.ScrollTo(mMonthList.mItemList.Count - (12 - DefaultDate.Month) - 1);
            mDayList.ScrollTo(mDayList.mItemList.Count - (day - DefaultDate.Day) - 1);
        }

        private void YearList_OnChangeValue()
        {
            if (mYearList.Value > 0 && mMonthList.Value >= 1 && mMonthList.Value <= 12)
            {
                // The day list's upper bound follows the selected month, for example 29 for a
                // leap-year February.
                var day = DateTime.DaysInMonth(mYearList.Value, mMonthList.Value);
                mDayList.SetBounds(1, day);
                DateScrollList_OnChangeValue();
            }
        }

        private void MonthList_OnChangeValue()
        {
            if (mYearList.Value > 0 && mMonthList.Value >= 1 && mMonthList.Value <= 12)
            {
                var day = DateTime.DaysInMonth(mYearList.Value, mMonthList.Value);
                mDayList.SetBounds(1, day);
                DateScrollList_OnChangeValue();
            }
        }

        private void DayList_OnChangeValue()
        {
            DateScrollList_OnChangeValue();
        }

        private void DateScrollList_OnChangeValue()
        {
            // The DateTime constructor throws when the day does not exist in the month, such as
            // day 31 in a 30-day month. The empty catch drops that combination, so no event is
            // raised and CurrentDate keeps its old value.
            try
            {
                if (CurrentDate.Year != mYearList.Value ||
                    CurrentDate.Month != mMonthList.Value ||
                    CurrentDate.Day != mDayList.Value)
                {
                    CurrentDate = new DateTime(mYearList.Value, mMonthList.Value, mDayList.Value);
                    if (OnDateChanged != null)
                    {
                        OnDateChanged(CurrentDate);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
