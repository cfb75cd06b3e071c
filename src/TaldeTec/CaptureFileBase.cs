/*
 * Holds a file path and a Texture2D, but only the path goes through JSON; the texture lives in
 * memory only.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Json;

namespace TaldeTec {
    public class CaptureFileBase:  IJSonSerializable
    {
        private string _file; 
    
        private Texture2D _shot; 

        #region Simple Properties
        public string file { get{ return _file; } set{ _file = value; }}
        public Texture2D shot { get{ return _shot; } set{ _shot = value; }}
        #endregion

        /// <summary>
        /// Json Serialization
        /// </summary>
        public virtual string Serialize()
        {
            var doc = new JSONClass();
            // The texture gets no key, so a Serialize then Deserialize round trip leaves shot as
            // it already was on the receiving object.
            doc.Add("file", new JSONData(file));
    
            return doc.ToString();
        }

        /// <summary>
        /// Json Deserialization
        /// </summary>
        public virtual void Deserialize(string json)
        {
            var doc = JSON.Parse(json);
    
            // When the parsed document has no file entry, this check keeps the existing file
            // value.
            if (doc["file"] != null)
            {
                this.file = doc["file"].AsString;
            }
    
        }
    }
    
}
