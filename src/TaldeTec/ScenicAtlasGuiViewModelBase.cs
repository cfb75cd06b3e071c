/*
 * Holds a like count stored as text, a liked flag and a collection of AtlasItemViewModel entries,
 * plus GetAtlas and Like signals. Bind creates all five backing objects, so it must run before the
 * value accessors, the Execute methods, Read or Write are used. Serialization always covers
 * LikeSum and IsLike, but covers the item collection only when the stream asks for deep
 * serialization.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class ScenicAtlasGuiViewModelBase : ViewModel
    {
        private P<string> _LikeSumProperty;
        private P<bool> _IsLikeProperty;
        /// <summary>
        /// Its instance comes from Bind, and Read refills it in place rather than replacing it.
        /// </summary>
        private ModelCollection<AtlasItemViewModel> _AtlasItems;
        private Signal<GetAtlasCommand> _GetAtlas;
        private Signal<LikeCommand> _Like;

        public ScenicAtlasGuiViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> LikeSumProperty
        {
            get { return _LikeSumProperty; }
            set { _LikeSumProperty = value; }
        }

        public virtual P<bool> IsLikeProperty
        {
            get { return _IsLikeProperty; }
            set { _IsLikeProperty = value; }
        }

        public virtual string LikeSum
        {
            get { return LikeSumProperty.Value; }
            set { LikeSumProperty.Value = value; }
        }

        public virtual bool IsLike
        {
            get { return IsLikeProperty.Value; }
            set { IsLikeProperty.Value = value; }
        }

        public virtual ModelCollection<AtlasItemViewModel> AtlasItems
        {
            get { return _AtlasItems; }
            set { _AtlasItems = value; }
        }

        public virtual Signal<GetAtlasCommand> GetAtlas
        {
            get { return _GetAtlas; }
            set { _GetAtlas = value; }
        }

        public virtual Signal<LikeCommand> Like
        {
            get { return _Like; }
            set { _Like = value; }
        }

        /// <summary>
        /// base.Bind runs first, then the two signals, the two values and the collection are
        /// created; the values and the collection are named with the keys Read and Write use.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            GetAtlas = new Signal<GetAtlasCommand>(this);
            Like = new Signal<LikeCommand>(this);
            _LikeSumProperty = new P<string>(this, "LikeSum");
            _IsLikeProperty = new P<bool>(this, "IsLike");
            _AtlasItems = new ModelCollection<AtlasItemViewModel>(this, "AtlasItems");
        }

        /// <summary>
        /// Each call pushes a new parameterless GetAtlasCommand; ExecuteLike does the same with a
        /// LikeCommand on the Like signal.
        /// </summary>
        public virtual void ExecuteGetAtlas()
        {
            GetAtlas.OnNext(new GetAtlasCommand());
        }

        public virtual void ExecuteLike()
        {
            Like.OnNext(new LikeCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            LikeSum = stream.DeserializeString("LikeSum");
            IsLike = stream.DeserializeBool("IsLike");
            // A shallow read leaves the current items untouched. In a deep read, Clear comes
            // before AddRange so the stored items replace the list; without it, each deep read
            // would add another copy of the items.
            if (stream.DeepSerialize)
            {
                AtlasItems.Clear();
                AtlasItems.AddRange(stream.DeserializeObjectArray<AtlasItemViewModel>("AtlasItems"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("LikeSum", LikeSum);
            stream.SerializeBool("IsLike", IsLike);
            // Items are written only on deep streams, matching the guard in Read, so a shallow
            // write and read keeps the existing collection.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<AtlasItemViewModel>("AtlasItems", AtlasItems);
            }
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetAtlas", GetAtlas) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("Like", Like) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_LikeSumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsLikeProperty, false, false, false, false));
            // The collection is the only entry here with its first two flags set to true; the two
            // scalar values have all four false.
            list.Add(new ViewModelPropertyInfo(_AtlasItems, true, true, false, false));
        }
    }
}
