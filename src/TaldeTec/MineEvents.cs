/*
 * Event classes for the mine screens. Each one extends its generated base and adds only the
 * payload fields it carries, or none at all.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    
    
    public class ClickSignEvent : ClickSignEventBase
    {
    }

    public class MyGradeStatusEvent : MyGradeStatusEventBase
    {
        public MyGradeTop MyGradeTop;
    }

    public class NextRecordEvent : NextRecordEventBase
    {
        /// <summary>
        /// Chooses which kind of next record is requested.
        /// </summary>
        public NextRecordType Type;
    }

    public class OpenMyGradeEvent : OpenMyGradeEventBase
    {
    }

    public class OpenMyGradeRecordEvent : OpenMyGradeRecordEventBase
    {
    }

    public class RefreshMineLevelEvent : RefreshMineLevelEventBase
    {
    }

    public class RefreshMyGradeContentEvent : RefreshMyGradeContentEventBase
    {
        /// <summary>
        /// Grade summary, exchange awards and grade records travel together in one refresh event.
        /// </summary>
        public MyGradeTop MyGradeTop;

        public List<ExchangeItemDto> Awards;

        /// <summary>
        /// Fully qualified because this file imports only System.Collections.Generic.
        /// </summary>
        public List<Assets.Code.Mine.Dto.GradeRecordDto> GradeRecords;
    }

    public class RefreshTaskTypeEvent : RefreshTaskTypeEventBase
    {
        /// <summary>
        /// The task type whose list should be refreshed.
        /// </summary>
        public GradeTaskType TaskType;
    }

    public class RefreshUserGradeEvent : RefreshUserGradeEventBase
    {
    }

    public class StartGetSettingEvent : StartGetSettingEventBase
    {
    }
}
