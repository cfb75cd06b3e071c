/*
 * UI panel that shows a figure's name and brief line in two Text fields, filled by SetData.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using UnityEngine.UI;
    public class FigureShareInfoView : uFrameComponent
    {
        public Text FigureName;
        public Text Brief;
    
        public override void SetData(object[] parameter)
        {
            base.SetData(parameter);
            // A missing or null entry leaves the current text of that field unchanged.
            if (parameter.Length>0&&parameter[0]!=null)
            {
                FigureName.text = parameter[0].ToString();
            }
            if (parameter.Length > 1 && parameter[1] != null)
            {
                Brief.text = parameter[1].ToString();
            }
           
        }
    }
}
