/*
 * Extends the treasure box base view without adding any behaviour of its own.
 */
namespace TaldeTec
{
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    
    public class ExploreTreasureBoxView : ExploreTreasureBoxViewBase
    {

        public ExploreTreasureBoxView()
        {
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            // All binding is done by the base view, so any extra bindings would follow this call.
            base.Bind();
        }
    }
}
