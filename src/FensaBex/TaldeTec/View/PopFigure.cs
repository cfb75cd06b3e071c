/*
 * Drives one figure card in a horizontal row. Init binds the card GameObject and its click
 * handler, and InitData then fills the name, icon, colours and position from the figure at the
 * given index. Icons load asynchronously, either from the server image cache for obtained figures
 * or from local resources named after the figure type and completion state. A click opens
 * FigureDetailGui with the figure and explore ids, and passes false unless the user is logged in
 * and the explore is complete.
 */
using System.Collections.Generic;
using UnityEngine;
using TaldeTec;
using UnityEngine.UI;
using FensaBex.Common;
using uFrame.Kernel;
using UniRx;

namespace FensaBex.TaldeTec.View
{
    public class PopFigure : uFrameComponent
    {
        private GameObject figureObj;
        private Image eventImg;
        private ExploreDto exploreDto;
        private FigureDto figureDto;
        public override void KernelLoaded()
        {
            base.KernelLoaded();
        }
        /// <summary>
        /// Init must run before InitData, because InitData reads figureObj and eventImg, which are
        /// set here; the icon image is the child named "Image".
        /// </summary>
        public void Init(GameObject obj)
        {
            this.figureObj = obj;
            eventImg = obj.transform.Find("Image").GetComponent<Image>();
            FensaBex.Common.EventTriggerListener.Get(obj).OnClick += OnClickFigur;
        }

        public void InitData(int index, ExploreDto exploreDto,List<FigureDto> figurDto)
        {
            this.exploreDto = exploreDto;
            this.figureDto = figurDto[index];
            var name = this.figureDto.Name;
            // Names longer than five characters are cut to five plus "..", so a seven-character
            // name shows its first five characters and two dots.
            if (name.Length > 5)
            {
                name = name.Substring(0, 5)+"..";
            }
            figureObj.transform.Find("Name").GetComponent<Text>().text = name;
            string img = this.figureDto.FigurePicture;
            if (this.figureDto.IsObtain)
            {
                ShowIcon(eventImg, img);
            }
            else
            {
                // An unobtained figure gets an icon named after its type, switched to the "Get"
                // variant when the explore is complete.
                SetFigureIcon(this.figureDto, eventImg, exploreDto.isComplete);
            }

            if (exploreDto.isComplete)
            {
                SetABIcon(figureObj.transform.Find("Bg").GetComponent<Image>(), "Figur");
                SetABIcon(figureObj.transform.Find("ImageBG").GetComponent<Image>(), "FigurName");
                figureObj.transform.Find("Name").GetComponent<Text>().color = new Color(160 / 255f, 79 / 255f, 26 / 255f, 1);
            }
            else
            {
                figureObj.transform.Find("Name").GetComponent<Text>().color = new Color(119 / 255f, 119 / 255f, 119 / 255f, 1);
                SetABIcon(figureObj.transform.Find("Bg").GetComponent<Image>(), "FigurGG");
                SetABIcon(figureObj.transform.Find("ImageBG").GetComponent<Image>(), "FigurNameGG");

            }
            // Cards sit 160 units apart, counted from the right: with 3 figures, index 0 lands at
            // x = -400, index 1 at -240 and index 2 at -80.
            figureObj.transform.localPosition = new Vector3((figurDto.Count - index - 1) * (-160) - 80, 0, 0);
        }
        private void OnClickFigur(GameObject obj)
        {
            if (UserService.Instance.IsLogin() && exploreDto.isComplete)
            {

                GuiManager.Instance.Open<FigureDetailGui>(this.figureDto.Id,exploreDto.Id);
            }
            else
            {
                GuiManager.Instance.Open<FigureDetailGui>(this.figureDto.Id, exploreDto.Id,false);
            }
            
        }
        private void SetFigureIcon(FigureDto dto, Image eventImg, bool complete)
        {
            FigureType type = dto.FigureType;
            string icon = type.ToString();
            if (complete)
            {
                icon = "Get" + icon;
            }
            SetABIcon(eventImg, icon);
        }

        /// <summary>
        /// 展示图标
        /// </summary>
        private async void ShowIcon(Image image, string imageName)
        {
            Texture2D headerIcon = await ImageCacheService.Instance.LoadTexture2DFromServer(imageName);
            UnityUtils.ChangeImageSprite(image, headerIcon);
        }

        public async void SetABIcon(Image image, string icon)
        {
            Texture2D t2d = await ResourceService.Instance.LoadTexture2DAsync(icon);
            UnityUtils.ChangeImageSprite(image, t2d);
        }
    }
}
