/*
 * Holds one forecast day's display data as eight observable properties of type P<T>. Bind creates
 * each P wrapper with its property name, and the plain accessors such as IsToday and Date read or
 * write the wrapped Value, so Bind has to run before any of them is used. Read and Write move the
 * same eight values through an ISerializerStream under matching keys, and FillProperties exposes
 * the wrappers to the view-model inspector. No commands are added beyond those of the base class.
 */
using TaldeTec;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
public class WeatherItemViewModelBase : ViewModel
{
	/// <summary>
	/// Each of these fields stays null until Bind assigns it.
	/// </summary>
	private P<System.Boolean> _IsTodayProperty;
	private P<System.String> _DaytempProperty;
	private P<System.Int32> _WeatherTypeProperty;
	private P<System.String> _WeatherProperty;
	private P<System.String> _LowTemProperty;
	private P<System.String> _DateProperty;
	private P<System.String> _HighTemProperty;
	private P<System.String> _DayProperty;
	
    public WeatherItemViewModelBase(IEventAggregator aggregator) : 
            base(aggregator)
    {
    }
	public virtual P<System.Boolean> IsTodayProperty
	{
		get { return _IsTodayProperty; }
		set { _IsTodayProperty = value; }
	}
	public virtual P<System.String> DaytempProperty
	{
		get { return _DaytempProperty; }
		set { _DaytempProperty = value; }
	}
	public virtual P<System.Int32> WeatherTypeProperty
	{
		get { return _WeatherTypeProperty; }
		set { _WeatherTypeProperty = value; }
	}
	public virtual P<System.String> WeatherProperty
	{
		get { return _WeatherProperty; }
		set { _WeatherProperty = value; }
	}
	public virtual P<System.String> LowTemProperty
	{
		get { return _LowTemProperty; }
		set { _LowTemProperty = value; }
	}
	public virtual P<System.String> DateProperty
	{
		get { return _DateProperty; }
		set { _DateProperty = value; }
	}
	public virtual P<System.String> HighTemProperty
	{
		get { return _HighTemProperty; }
		set { _HighTemProperty = value; }
	}
	public virtual P<System.String> DayProperty
	{
		get { return _DayProperty; }
		set { _DayProperty = value; }
	}

	/// <summary>
	/// The plain accessors dereference the wrapper, so they throw NullReferenceException if they
	/// are used before Bind has created it.
	/// </summary>
	public  virtual bool IsToday
	{
		get { return IsTodayProperty.Value; }
		set { IsTodayProperty.Value = value; }
	}
	public  virtual string Daytemp
	{
		get { return DaytempProperty.Value; }
		set { DaytempProperty.Value = value; }
	}
	/// <summary>
	/// Holds the int cast of a WeatherType from WeatherService.GetWeatherType, not the enum itself.
	/// </summary>
	public  virtual int WeatherType
	{
		get { return WeatherTypeProperty.Value; }
		set { WeatherTypeProperty.Value = value; }
	}
	public  virtual string Weather
	{
		get { return WeatherProperty.Value; }
		set { WeatherProperty.Value = value; }
	}
	public  virtual string LowTem
	{
		get { return LowTemProperty.Value; }
		set { LowTemProperty.Value = value; }
	}
	/// <summary>
	/// WeatherController sets this to the month and the day without leading zeros, joined by a dot.
	/// </summary>
	public  virtual string Date
	{
		get { return DateProperty.Value; }
		set { DateProperty.Value = value; }
	}
	public  virtual string HighTem
	{
		get { return HighTemProperty.Value; }
		set { HighTemProperty.Value = value; }
	}
	public  virtual string Day
	{
		get { return DayProperty.Value; }
		set { DayProperty.Value = value; }
	}

   	public override void Bind()
    {
        base.Bind();
		// The name passed to each wrapper matches its property name, and Read, Write and
		// FillProperties all rely on the wrappers created here.
		_IsTodayProperty = new P<System.Boolean>(this, "IsToday");
		_DaytempProperty = new P<System.String>(this, "Daytemp");
		_WeatherTypeProperty = new P<System.Int32>(this, "WeatherType");
		_WeatherProperty = new P<System.String>(this, "Weather");
		_LowTemProperty = new P<System.String>(this, "LowTem");
		_DateProperty = new P<System.String>(this, "Date");
		_HighTemProperty = new P<System.String>(this, "HighTem");
		_DayProperty = new P<System.String>(this, "Day");
    }
	
 	public override void Read(ISerializerStream stream)
	{
        base.Read(stream);
		// Reads go through the public setters, so each value lands in its P wrapper. Keys and
		// types must match those used in Write; for example, WeatherType is read as an int under
		// "WeatherType".
		this.IsToday = stream.DeserializeBool("IsToday");
		this.Daytemp = stream.DeserializeString("Daytemp");
		this.WeatherType = stream.DeserializeInt("WeatherType");
		this.Weather = stream.DeserializeString("Weather");
		this.LowTem = stream.DeserializeString("LowTem");
		this.Date = stream.DeserializeString("Date");
		this.HighTem = stream.DeserializeString("HighTem");
		this.Day = stream.DeserializeString("Day");
    }

    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
		// Each key written here needs a matching read in Read, so a property added to one method
		// must be added to the other as well.
		stream.SerializeBool("IsToday",this.IsToday);
		stream.SerializeString("Daytemp",this.Daytemp);
		stream.SerializeInt("WeatherType",this.WeatherType);
		stream.SerializeString("Weather",this.Weather);
		stream.SerializeString("LowTem",this.LowTem);
		stream.SerializeString("Date",this.Date);
		stream.SerializeString("HighTem",this.HighTem);
		stream.SerializeString("Day",this.Day);
    }
    

    /// <summary>
    /// This lets the Inspector to Get a list of available Commands
    /// </summary>
    /// <param name="list"></param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
	}

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
		// Lists the wrapper fields themselves, so this relies on Bind having run; before that,
		// every entry would hold null. All four flags are passed as false for each property.
		list.Add(new ViewModelPropertyInfo(_IsTodayProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DaytempProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_WeatherTypeProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_WeatherProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_LowTemProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DateProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_HighTemProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DayProperty, false, false, false, false));
    }
}
}
