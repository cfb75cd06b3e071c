/*
 * Base event that returns an empty JSON object from Serialize and ignores the string passed to
 * Deserialize, so derived fields do not round-trip.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
	public class SetPersonalInfoEventBase : IJSonSerializable
	{
	    public SetPersonalInfoEventBase()
	    {
	    }
	    public virtual string Serialize()
	    {
	        var jsonClass = new uFrame.Json.JSONClass();
	        return jsonClass.ToString();
	    }

	    public virtual void Deserialize(string json)
	    {
	    }
	}
}
