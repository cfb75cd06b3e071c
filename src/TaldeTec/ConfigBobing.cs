/*
 * Holds one keyed float setting, plus the BobingType enum whose values run from Best down through
 * Sixth to Final.
 */
namespace TaldeTec
{
    public class ConfigBobing
    {
        public int Id { get; set; }
        public int Key { get; set; }
        public float Value { get; set; }
        public enum BobingType
        {
            //最优
            Best,
            //次优
            Second,
            //次次优
            Third,
            Fourth,
            Fifth,
            Sixth,
            //终值
            Final
        }
    }
}
