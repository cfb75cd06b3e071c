using System.Collections.Generic;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GradeTaskItemViewModelBase : ViewModel
    {
        private P<bool> _IsAccomplishProperty;
        private P<int> _GradeTaskIdProperty;
        private P<Texture2D> _GradeTaskIconProperty;
        private P<string> _GradeProperty;
        private P<string> _GradeTaskNameProperty;
        private Signal<ClickGradeTaskCommand> _ClickGradeTask;
        private Signal<GetGradeTasksCommand> _GetGradeTasks;

        public GradeTaskItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<bool> IsAccomplishProperty
        {
            get { return _IsAccomplishProperty; }
            set { _IsAccomplishProperty = value; }
        }

        public virtual P<int> GradeTaskIdProperty
        {
            get { return _GradeTaskIdProperty; }
            set { _GradeTaskIdProperty = value; }
        }

        public virtual P<Texture2D> GradeTaskIconProperty
        {
            get { return _GradeTaskIconProperty; }
            set { _GradeTaskIconProperty = value; }
        }

        public virtual P<string> GradeProperty
        {
            get { return _GradeProperty; }
            set { _GradeProperty = value; }
        }

        public virtual P<string> GradeTaskNameProperty
        {
            get { return _GradeTaskNameProperty; }
            set { _GradeTaskNameProperty = value; }
        }

        public virtual bool IsAccomplish
        {
            get { return IsAccomplishProperty.Value; }
            set { IsAccomplishProperty.Value = value; }
        }

        public virtual int GradeTaskId
        {
            get { return GradeTaskIdProperty.Value; }
            set { GradeTaskIdProperty.Value = value; }
        }

        public virtual Texture2D GradeTaskIcon
        {
            get { return GradeTaskIconProperty.Value; }
            set { GradeTaskIconProperty.Value = value; }
        }

        public virtual string Grade
        {
            get { return GradeProperty.Value; }
            set { GradeProperty.Value = value; }
        }

        public virtual string GradeTaskName
        {
            get { return GradeTaskNameProperty.Value; }
            set { GradeTaskNameProperty.Value = value; }
        }

        public virtual Signal<ClickGradeTaskCommand> ClickGradeTask
        {
            get { return _ClickGradeTask; }
            set { _ClickGradeTask = value; }
        }

        public virtual Signal<GetGradeTasksCommand> GetGradeTasks
        {
            get { return _GetGradeTasks; }
            set { _GetGradeTasks = value; }
        }

        public override void Bind()
        {
            base.Bind();
            ClickGradeTask = new Signal<ClickGradeTaskCommand>(this);
            GetGradeTasks = new Signal<GetGradeTasksCommand>(this);
            _IsAccomplishProperty = new P<bool>(this, "IsAccomplish");
            _GradeTaskIdProperty = new P<int>(this, "GradeTaskId");
            _GradeTaskIconProperty = new P<Texture2D>(this, "GradeTaskIcon");
            _GradeProperty = new P<string>(this, "Grade");
            _GradeTaskNameProperty = new P<string>(this, "GradeTaskName");
        }

        public virtual void ExecuteClickGradeTask()
        {
            ClickGradeTask.OnNext(new ClickGradeTaskCommand());
        }

        public virtual void ExecuteGetGradeTasks()
        {
            GetGradeTasks.OnNext(new GetGradeTasksCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            IsAccomplish = stream.DeserializeBool("IsAccomplish");
            GradeTaskId = stream.DeserializeInt("GradeTaskId");
            Grade = stream.DeserializeString("Grade");
            GradeTaskName = stream.DeserializeString("GradeTaskName");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsAccomplish", IsAccomplish);
            stream.SerializeInt("GradeTaskId", GradeTaskId);
            stream.SerializeString("Grade", Grade);
            stream.SerializeString("GradeTaskName", GradeTaskName);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ClickGradeTask", ClickGradeTask) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GetGradeTasks", GetGradeTasks) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IsAccomplishProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GradeTaskIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GradeTaskIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GradeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GradeTaskNameProperty, false, false, false, false));
        }
    }

    public class GradeTaskViewModelBase : ViewModel
    {
        private ModelCollection<GradeTaskItemViewModel> _GradeTaskItems;
        private ModelCollection<PublicPlaceDetailInfoViewModel> _PublicPlaceDetailInfo;
        private Signal<GetGradeTaskCommand> _GetGradeTask;

        public GradeTaskViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual ModelCollection<GradeTaskItemViewModel> GradeTaskItems
        {
            get { return _GradeTaskItems; }
            set { _GradeTaskItems = value; }
        }

        public virtual ModelCollection<PublicPlaceDetailInfoViewModel> PublicPlaceDetailInfo
        {
            get { return _PublicPlaceDetailInfo; }
            set { _PublicPlaceDetailInfo = value; }
        }

        public virtual Signal<GetGradeTaskCommand> GetGradeTask
        {
            get { return _GetGradeTask; }
            set { _GetGradeTask = value; }
        }

        public override void Bind()
        {
            base.Bind();
            GetGradeTask = new Signal<GetGradeTaskCommand>(this);
            _GradeTaskItems = new ModelCollection<GradeTaskItemViewModel>(this, "GradeTaskItems");
            _PublicPlaceDetailInfo = new ModelCollection<PublicPlaceDetailInfoViewModel>(this, "PublicPlaceDetailInfo");
        }

        public virtual void ExecuteGetGradeTask()
        {
            GetGradeTask.OnNext(new GetGradeTaskCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            if (stream.DeepSerialize)
            {
                GradeTaskItems.Clear();
                GradeTaskItems.AddRange(stream.DeserializeObjectArray<GradeTaskItemViewModel>("GradeTaskItems"));
            }
            if (stream.DeepSerialize)
            {
                PublicPlaceDetailInfo.Clear();
                PublicPlaceDetailInfo.AddRange(stream.DeserializeObjectArray<PublicPlaceDetailInfoViewModel>("PublicPlaceDetailInfo"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<GradeTaskItemViewModel>("GradeTaskItems", GradeTaskItems);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<PublicPlaceDetailInfoViewModel>("PublicPlaceDetailInfo", PublicPlaceDetailInfo);
            }
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetGradeTask", GetGradeTask) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_GradeTaskItems, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_PublicPlaceDetailInfo, true, true, false, false));
        }
    }

    public class MineLevelViewModelBase : ViewModel
    {
        private P<Texture2D> _LevelIconProperty;
        private P<string> _LevelNameProperty;

        public MineLevelViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<Texture2D> LevelIconProperty
        {
            get { return _LevelIconProperty; }
            set { _LevelIconProperty = value; }
        }

        public virtual P<string> LevelNameProperty
        {
            get { return _LevelNameProperty; }
            set { _LevelNameProperty = value; }
        }

        public virtual Texture2D LevelIcon
        {
            get { return LevelIconProperty.Value; }
            set { LevelIconProperty.Value = value; }
        }

        public virtual string LevelName
        {
            get { return LevelNameProperty.Value; }
            set { LevelNameProperty.Value = value; }
        }

        public override void Bind()
        {
            base.Bind();
            _LevelIconProperty = new P<Texture2D>(this, "LevelIcon");
            _LevelNameProperty = new P<string>(this, "LevelName");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            LevelName = stream.DeserializeString("LevelName");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("LevelName", LevelName);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_LevelIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LevelNameProperty, false, false, false, false));
        }
    }
}
