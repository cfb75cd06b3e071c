/*
 * Fills one exploration-point row in a route detail view. InitUI must run first: it looks up the
 * child Text, Image and button components by path and hooks the button click. InitData then copies
 * an RDexploreItem's explore and state data into those components and hands each figure to an
 * ItemList, which calls back into CreateFigurIcon. A figure that has been obtained loads its
 * picture from the server, while any other figure gets a type icon whose variant depends on the
 * row's completion state. Clicking the button opens a point-info GUI for the stored explore id and
 * closes the route detail GUI.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

public class RDExploreItem : MonoBehaviour {
    private Text completeTxt;
    private Text eventTxt;
    private ItemList itemList;
    private GameObject exploreBtn;
    private Image exploreIcon;
    private Text exploreNum;
    private bool isComplete;
    private Text nameTxt;
    private Text intro;
    private int exploreId;

    public void InitUI () {
        itemList = transform.Find ("Figurs").GetComponent<ItemList> ();
        completeTxt = transform.Find ("Txt").GetComponent<Text> ();
        eventTxt = transform.Find ("Event").GetComponent<Text> ();
        intro = transform.Find ("Intro").GetComponent<Text> ();
        exploreIcon = transform.Find ("ExploreIcon").GetComponent<Image> ();
        exploreNum = transform.Find ("ExploreIcon/Num").GetComponent<Text> ();
        exploreBtn = transform.Find ("ExploreBtn").gameObject;
        nameTxt = transform.Find ("ExploreBtn/Name").GetComponent<Text> ();
        EventTriggerListener.Get (exploreBtn).OnClick += OnPos;
    }

    public void InitData (int index, RDexploreItem RDexploreItem) {
        exploreId = RDexploreItem.exploreDto.Id;
        // Kept in a field because CreateFigurIcon, called back by the item list below, reads it to
        // pick the figure icon variant.
        isComplete = RDexploreItem.exploreStateDto.IsComplete;
        // The displayed number is one-based, so index 0 shows 1.
        exploreNum.text = (index + 1).ToString ();
        exploreNum.color = isComplete ? new Color (158f / 255f, 77f / 255f, 37f / 255f, 1f) : new Color (192f / 255f, 191f / 255f, 169f / 255f, 1f);
        SetABIcon (exploreIcon, isComplete ? "ExploreNumHG" : "ExploreNum");
        intro.text = RDexploreItem.exploreDto.Introduction;
        nameTxt.text = RDexploreItem.exploreDto.Name;
        completeTxt.text = RDexploreItem.exploreStateDto.IsComplete ? "已探索" : "未探索";
        eventTxt.text = GetDescription(RDexploreItem);

        // Each figure goes to the list with CreateFigurIcon as the callback; an empty figure list
        // leaves the list untouched.
        for (int i = 0; i < RDexploreItem.figureDto.Count; i++) {
            itemList.RefreshData (i, RDexploreItem.figureDto[i], CreateFigurIcon, true);
        }
    }

    private string GetDescription(RDexploreItem RDexploreItem) {
        if (RDexploreItem.exploreDto.Type == ExploreType.Important) {
            // SubType is cast to a different enum depending on Type, so the same integer gets its
            // description from either the important set or the normal set.
            return ((ExploreImportantType) RDexploreItem.exploreDto.SubType).GetDescription ();
        } else {
             return ((ExploreNormalType) RDexploreItem.exploreDto.SubType).GetDescription ();
        }
    }

    private void CreateFigurIcon (int index, FigureDto figureDto, GameObject figureObj) {
        // Figures are placed 160 units apart starting at -80: index 0 sits at -80, index 1 at 80
        // and index 2 at 240, and the existing y is kept.
        figureObj.transform.localPosition = new Vector3 (index * 160 - 80, figureObj.transform.localPosition.y, 0);
        Image EventPic = figureObj.transform.Find ("Image").GetComponent<Image> ();
        Text Name = figureObj.transform.Find ("Name").GetComponent<Text> ();
        Name.text = figureDto.Name;
        string image = figureDto.FigurePicture;
        if (figureDto.IsObtain) {
            ShowIcon(EventPic, image);
        } else {
            SetFigureIcon (figureDto, EventPic, isComplete);
        }
    }

    private void OnPos (GameObject obj) {
        GuiManager.Instance.OpenBack<OnlyPointInfoGui> (1, exploreId);
        GuiManager.Instance.Close ("RouteDetailGui");
    }

    private void SetFigureIcon (FigureDto dto, Image eventImg, bool complete) {
        FigureType type = dto.FigureType;
        var typeStr = type.ToString ();
        if (complete) {
            // A completed row uses the "Get"-prefixed form of the icon named after the figure
            // type.
            typeStr = "Get" + typeStr;
        }
        SetABIcon (eventImg, typeStr);
    }

    private async void ShowIcon (Image image, string imageName) {
        Texture2D texture2d = await ImageCacheService.Instance.LoadTexture2DFromServer (imageName);
        UnityUtils.ChangeImageSprite (image, texture2d);
    }

    public async void SetABIcon (Image image, string icon) {
        var texture = await ResourceService.Instance.LoadTexture2DAsync (icon);
        UnityUtils.ChangeImageSprite (image, texture);
    }
}
