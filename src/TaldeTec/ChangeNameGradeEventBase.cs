/*
 * Base event that serialises to an empty JSON object and ignores any JSON given to Deserialize, so
 * no state survives a round trip.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
	public class ChangeNameGradeEventBase : IJSonSerializable
	{
	    public ChangeNameGradeEventBase()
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
