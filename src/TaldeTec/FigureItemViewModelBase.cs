/*
 * Holds the state of one figure entry in six reactive P<T> properties: the strings Name and
 * BackIcon, the bools IsCheck and IsObtain, and the ints FigureId and ExploreId. Bind creates the
 * backing P<T> objects, and each plain wrapper reads or writes their Value, so the wrappers, Read
 * and Write need Bind to have run. Read and Write use each property's name as its stream key, and
 * FillProperties lists the same six objects. No commands are added.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UniRx;
namespace TaldeTec
{    
	/// <summary>
	/// View model holding the state of a single figure entry
	/// </summary>
	public class FigureItemViewModelBase : ViewModel
	{
		/// <summary>
		/// Null until Bind runs; reading Name before then throws a NullReferenceException.
		/// </summary>
		private P<string> _NameProperty;
		
		public FigureItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
		{
		}
		
		/// <summary>
		/// Goes through the virtual NameProperty, so an override of that property redirects this
		/// value too.
		/// </summary>
		public virtual string Name
		{
			get { return NameProperty.Value; }
			set { NameProperty.Value = value; }
		}
		
		public virtual P<string> NameProperty
		{
			get { return _NameProperty; }
			set { _NameProperty = value; }
		}
		private P<string> _BackIconProperty;
		public virtual string BackIcon
		{
			get { return BackIconProperty.Value; }
			set { BackIconProperty.Value = value; }
		}
		
		public virtual P<string> BackIconProperty
		{
			get { return _BackIconProperty; }
			set { _BackIconProperty = value; }
		}
		/// <summary>
		/// Defaults to false when Bind creates it, as does IsObtain, since nothing here sets an
		/// initial value.
		/// </summary>
		private P<bool> _IsCheckProperty;
		public virtual bool IsCheck
		{
			get { return IsCheckProperty.Value; }
			set { IsCheckProperty.Value = value; }
		}
		
		public virtual P<bool> IsCheckProperty
		{
			get { return _IsCheckProperty; }
			set { _IsCheckProperty = value; }
		}
		private P<int> _FigureIdProperty;
		public virtual int FigureId
		{
			get { return FigureIdProperty.Value; }
			set { FigureIdProperty.Value = value; }
		}
		
		public virtual P<int> FigureIdProperty
		{
			get { return _FigureIdProperty; }
			set { _FigureIdProperty = value; }
		}
		/// <summary>
		/// ExploreId is stored separately from FigureId, each with its own key in Read and Write.
		/// </summary>
		private P<int> _ExploreIdProperty;
		public virtual int ExploreId
		{
			get { return ExploreIdProperty.Value; }
			set { ExploreIdProperty.Value = value; }
		}
		
		public virtual P<int> ExploreIdProperty
		{
			get { return _ExploreIdProperty; }
			set { _ExploreIdProperty = value; }
		}
		private P<bool> _IsObtainProperty;
		public virtual bool IsObtain
		{
			get { return IsObtainProperty.Value; }
			set { IsObtainProperty.Value = value; }
		}
		
		public virtual P<bool> IsObtainProperty
		{
			get { return _IsObtainProperty; }
			set { _IsObtainProperty = value; }
		}
		
		/// <summary>
		/// Bind Commands and Properties
		/// </summary>
		public override void Bind ()
		{
			// Base setup runs before the six properties are created.
			base.Bind ();
			
			// The name given here is the same key Read and Write use, so all three must change
			// together.
			_NameProperty = new P<string>(this, "Name");
			
			_BackIconProperty = new P<string>(this, "BackIcon");
			
			_IsCheckProperty = new P<bool>(this, "IsCheck");
			
			_FigureIdProperty = new P<int>(this, "FigureId");
			
			_ExploreIdProperty = new P<int>(this, "ExploreId");
			
			_IsObtainProperty = new P<bool>(this, "IsObtain");
			
		}
		
		/// <summary>
		/// Deserialize the view model
		/// </summary>
		public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
		{
			// Base data is read first; each key is then read with the call matching its type,
			// DeserializeBool for the two flags and DeserializeInt for the two ids.
			base.Read(stream);
		
			Name = stream.DeserializeString("Name");
			
			BackIcon = stream.DeserializeString("BackIcon");
			
			IsCheck = stream.DeserializeBool("IsCheck");
			
			FigureId = stream.DeserializeInt("FigureId");
			
			ExploreId = stream.DeserializeInt("ExploreId");
			
			IsObtain = stream.DeserializeBool("IsObtain");
			
		}
		/// <summary>
		/// Serialize the view model
		/// </summary>
		public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
		{
			// Mirrors Read: same keys and same typed calls, after the base data.
			base.Write(stream);
		
			stream.SerializeString("Name", Name);
			
			stream.SerializeString("BackIcon", BackIcon);
			
			stream.SerializeBool("IsCheck", IsCheck);
			
			stream.SerializeInt("FigureId", FigureId);
			
			stream.SerializeInt("ExploreId", ExploreId);
			
			stream.SerializeBool("IsObtain", IsObtain);
			
		}

		/// <summary>
		/// Only the base commands are listed, because this view model declares no signals of its
		/// own.
		/// </summary>
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
		}

		/// <summary>
		/// Lists the six P&lt;T&gt; fields in the order Bind creates them; before Bind they would
		/// be added as null.
		/// </summary>
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_BackIconProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_IsCheckProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_FigureIdProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_ExploreIdProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_IsObtainProperty, false, false, false,false));
			
		}
	}
}
