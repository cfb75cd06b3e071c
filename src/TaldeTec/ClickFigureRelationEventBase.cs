namespace TaldeTec
{
    /// <summary>
    /// Event class used for communication between different aggregates
    /// Consider this a DTO for Events
    /// </summary>
    public class ClickFigureRelationEventBase : uFrame.MVVM.IJSonSerializable
    {
        /// <summary>
        /// Writes an empty JSON object, since this event carries no fields of its own; subclasses
        /// override to add data.
        /// </summary>
        public virtual string Serialize()
        {
            var data = new uFrame.Json.JSONClass();
            return data.ToString();
        }
        
        public virtual void Deserialize(string json)
        {
        }
    }
}
