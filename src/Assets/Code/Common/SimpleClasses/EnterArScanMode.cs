/*
 * A plain payload type that carries one BaseGui reference and has no behavior.
 */
using FensaBex.Common;
using uFrame.MVVM;


namespace Assets.Code.Common.SimpleClasses
{
    public class EnterArScanMode
    {
        public BaseGui BaseGui;
        
        
    }
}
