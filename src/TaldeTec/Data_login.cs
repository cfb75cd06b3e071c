namespace TaldeTec
{
    /// <summary>
    /// Body of the one-tap login check request; the field names are the JSON keys.
    /// </summary>
    public class Data_login
    {
        public string process_id;
        public string token;
    }
}
