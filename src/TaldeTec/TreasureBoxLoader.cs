/*
 * Defers entirely to the base loader, which registers the treasure box view model manager and
 * controller.
 */
namespace TaldeTec
{
	public class TreasureBoxLoader : TreasureBoxLoaderBase
	{
		public TreasureBoxLoader() {
            
        }
		
        public override void Load()
        {
            base.Load();
        }
    }
}
