/*
 * Holds the observable state of a single comment: author name, id and icon, text, like count and
 * liked flag, raw timestamp and display time, comment id and comment type. Each value lives in a
 * P<T> property object created by Bind. Code reaches it through a typed wrapper, so a change made
 * through a wrapper goes into that object. Read and Write move eight of these values to and from a
 * serializer stream by key. FillProperties lists all ten property objects for the framework.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using System;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using System.Collections.Generic;

namespace TaldeTec
{
	public class PublicCommentItemViewModelBase : ViewModel
	{
		/// <summary>
		/// These backing fields stay null until Bind runs. Every wrapper accessor below
		/// dereferences them, so reading or setting a value before Bind fails.
		/// </summary>
		private P<string> _UserNameProperty;
		/// <summary>
		/// Plain int copied from the parent panel by the controller, which compares it against 3
		/// after adding a comment.
		/// </summary>
		private P<int> _CommentTypeProperty;
		private P<long> _UserIdProperty;
		/// <summary>
		/// Like count stored as text; the controller fills it from the server count with ToString.
		/// </summary>
		private P<string> _LoveNumProperty;
		private P<string> _UserIconProperty;
		/// <summary>
		/// Raw timestamp from the server, kept alongside Time, which holds the text
		/// TimeCycle.SetTimeText produces from it.
		/// </summary>
		private P<DateTime> _DateTimeProperty;
		private P<string> _ContentProperty;
		private P<bool> _IsLoveProperty;
		private P<string> _TimeProperty;
		private P<int> _CommentIdProperty;
		/// <summary>
		/// Only forwards the aggregator; the property objects are built in Bind, not here.
		/// </summary>
		public PublicCommentItemViewModelBase(IEventAggregator aggregator):
				base(aggregator)
		{
		}
		public virtual P<string> UserNameProperty
		{
				get
				{
						return _UserNameProperty;
				}
				set
				{
						_UserNameProperty = value;
				}
		}
		public virtual P<int> CommentTypeProperty
		{
				get
				{
						return _CommentTypeProperty;
				}
				set
				{
						_CommentTypeProperty = value;
				}
		}
		public virtual P<long> UserIdProperty
		{
				get
				{
						return _UserIdProperty;
				}
				set
				{
						_UserIdProperty = value;
				}
		}
		public virtual P<string> LoveNumProperty
		{
				get
				{
						return _LoveNumProperty;
				}
				set
				{
						_LoveNumProperty = value;
				}
		}
		public virtual P<string> UserIconProperty
		{
				get
				{
						return _UserIconProperty;
				}
				set
				{
						_UserIconProperty = value;
				}
		}
		public virtual P<DateTime> DateTimeProperty
		{
				get
				{
						return _DateTimeProperty;
				}
				set
				{
						_DateTimeProperty = value;
				}
		}
		public virtual P<string> ContentProperty
		{
				get
				{
						return _ContentProperty;
				}
				set
				{
						_ContentProperty = value;
				}
		}
		public virtual P<bool> IsLoveProperty
		{
				get
				{
						return _IsLoveProperty;
				}
				set
				{
						_IsLoveProperty = value;
				}
		}
		public virtual P<string> TimeProperty
		{
				get
				{
						return _TimeProperty;
				}
				set
				{
						_TimeProperty = value;
				}
		}
		public virtual P<int> CommentIdProperty
		{
				get
				{
						return _CommentIdProperty;
				}
				set
				{
						_CommentIdProperty = value;
				}
		}
		/// <summary>
		/// The same wrapper pattern repeats for every field: the getter and setter go through the
		/// P&lt;T&gt; object's Value, never through the backing field directly.
		/// </summary>
		public virtual string UserName
		{
				get
				{
						return this.UserNameProperty.Value;
				}
				set
				{
						this.UserNameProperty.Value = value;
				}
		}
		public virtual int CommentType
		{
				get
				{
						return this.CommentTypeProperty.Value;
				}
				set
				{
						this.CommentTypeProperty.Value = value;
				}
		}
		public virtual long UserId
		{
				get
				{
						return this.UserIdProperty.Value;
				}
				set
				{
						this.UserIdProperty.Value = value;
				}
		}
		public virtual string LoveNum
		{
				get
				{
						return this.LoveNumProperty.Value;
				}
				set
				{
						this.LoveNumProperty.Value = value;
				}
		}
		public virtual string UserIcon
		{
				get
				{
						return this.UserIconProperty.Value;
				}
				set
				{
						this.UserIconProperty.Value = value;
				}
		}
		public virtual System.DateTime DateTime
		{
				get
				{
						return this.DateTimeProperty.Value;
				}
				set
				{
						this.DateTimeProperty.Value = value;
				}
		}
		public virtual string Content
		{
				get
				{
						return this.ContentProperty.Value;
				}
				set
				{
						this.ContentProperty.Value = value;
				}
		}
		public virtual bool IsLove
		{
				get
				{
						return this.IsLoveProperty.Value;
				}
				set
				{
						this.IsLoveProperty.Value = value;
				}
		}
		public virtual string Time
		{
				get
				{
						return this.TimeProperty.Value;
				}
				set
				{
						this.TimeProperty.Value = value;
				}
		}
		public virtual int CommentId
		{
				get
				{
						return this.CommentIdProperty.Value;
				}
				set
				{
						this.CommentIdProperty.Value = value;
				}
		}
		/// <summary>
		/// Calls the base first, then builds a fresh property object for each of the ten fields,
		/// each tagged with its own name and replacing any earlier one.
		/// </summary>
		public override void Bind()
		{
				base.Bind();
				this.UserNameProperty = new P<string>(this, "UserName");
				this.CommentTypeProperty = new P<int>(this, "CommentType");
				this.UserIdProperty = new P<long>(this, "UserId");
				this.LoveNumProperty = new P<string>(this, "LoveNum");
				this.UserIconProperty = new P<string>(this, "UserIcon");
				this.DateTimeProperty = new P<DateTime>(this, "DateTime");
				this.ContentProperty = new P<string>(this, "Content");
				this.IsLoveProperty = new P<bool>(this, "IsLove");
				this.TimeProperty = new P<string>(this, "Time");
				this.CommentIdProperty = new P<int>(this, "CommentId");
		}
		/// <summary>
		/// Restores values by key through the wrappers, which needs Bind to have run; the keys must
		/// match those used in Write.
		/// </summary>
		public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
		{
				base.Read(stream);
				this.UserName = stream.DeserializeString("UserName");
				this.CommentType = stream.DeserializeInt("CommentType");
				this.LoveNum = stream.DeserializeString("LoveNum");
				this.UserIcon = stream.DeserializeString("UserIcon");
				this.Content = stream.DeserializeString("Content");
				this.IsLove = stream.DeserializeBool("IsLove");
				this.Time = stream.DeserializeString("Time");
				this.CommentId = stream.DeserializeInt("CommentId");
		}
		/// <summary>
		/// Writes the same eight keys, in the same order, that Read expects; a key renamed in one
		/// method has to be renamed in the other.
		/// </summary>
		public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
		{
				base.Write(stream);
				stream.SerializeString("UserName", this.UserName);
				stream.SerializeInt("CommentType", this.CommentType);
				stream.SerializeString("LoveNum", this.LoveNum);
				stream.SerializeString("UserIcon", this.UserIcon);
				stream.SerializeString("Content", this.Content);
				stream.SerializeBool("IsLove", this.IsLove);
				stream.SerializeString("Time", this.Time);
				stream.SerializeInt("CommentId", this.CommentId);
		}
		/// <summary>
		/// This view model has no commands of its own, so only the base entries are added.
		/// </summary>
		protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
		{
				base.FillCommands(list);
		}
		/// <summary>
		/// Lists all ten property objects after the base entries. It reads the backing fields, so
		/// it also depends on Bind having filled them.
		/// </summary>
		protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
		{
				base.FillProperties(list);
				list.Add(new ViewModelPropertyInfo(_UserNameProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_CommentTypeProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_UserIdProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_LoveNumProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_UserIconProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_DateTimeProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_ContentProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_IsLoveProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_TimeProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_CommentIdProperty, false, false, false, false));
		}
	}
}
