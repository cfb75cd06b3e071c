/*
 * Fills a detail view model from a locally stored figure record, looked up by id, and picks a
 * label for it by figure type. The constructor builds only the type-to-label map. FigureService is
 * injected as a property, so it is available only after injection and not inside the constructor.
 */
using System.Collections.Generic;
using uFrame.IOC;

namespace TaldeTec
{
    /// <summary>
    /// 展示详情界面
    /// </summary>
    public class FigureDetailGuiController : FigureDetailGuiControllerBase
    {
        public FigureDetailGuiController()
        {
            // Four figure types are keys. Building has its own label and the other three share
            // one. A figure whose type is not among these keys has no label, and the lookup at the
            // end of RefreshFigureDetail throws.
            _figureStrMap = new Dictionary<FigureType, string>()
            {
                {FigureType.Building, "建筑特征" },
                {FigureType.Object, "故事" },
                {FigureType.Wharf, "故事" },
                {FigureType.Lane, "故事" }
            };
        }
        /// <summary>
        /// 刷新详情的数据
        /// </summary>
        /// <param name="viewModel">Provides view data for UI</param>
        /// <param name="figureId">Id of the figure to show</param>
        public override void RefreshFigureDetail(FigureDetailGuiViewModel viewModel, int figureId)
        {
            base.RefreshFigureDetail(viewModel, figureId);
            var figureDto = FigureService.GetLocalFigure(figureId);
            // When no local record exists for the id, nothing is written, and the view model keeps
            // whatever values it already had.
            if (figureDto != null)
            {
                viewModel.FigureId = figureId;
                viewModel.Name = figureDto.Name;
                viewModel.InfoName = figureDto.Name;
                viewModel.NullName = figureDto.Name;
                viewModel.Brief = figureDto.Brief;
                viewModel.NullBrief = figureDto.Brief;
                viewModel.Introduce = figureDto.Introduce;
                viewModel.FigureType = (int)figureDto.FigureType;
                viewModel.FigurePictures = figureDto.CircleIcon;
                viewModel.Images = figureDto.DetailImages;
                viewModel.IntroOrigin = figureDto.IntroOrigin;
                viewModel.ShareImage = figureDto.ShareImage;
                // The figure type taken from the record selects the label. For example, a Wharf
                // figure gets the same label as an Object or Lane figure.
                viewModel.FigureLabel = _figureStrMap[figureDto.FigureType];
            }
        }
        [Inject]
        public FigureService FigureService { get; set; }
        private Dictionary<FigureType, string> _figureStrMap;
    }
}
