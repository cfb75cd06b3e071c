/*
 * Runs the base loading first, then registers one new CollectExchangeService instance with the
 * container during Load.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class CollectExchangeLoader : CollectExchangeLoaderBase
    {
        public CollectExchangeLoader()
        {
        }
        
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new CollectExchangeService()); 
        }
    }
}
