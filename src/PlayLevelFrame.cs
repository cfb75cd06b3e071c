/*
 * Fills a detail panel for one level from a PlayLevelDto. Init looks up the child widgets by key
 * through GameObjectRef and caches them, so it must run before SetData. SetData writes the text
 * fields, awaits the icon texture, then rebuilds the condition list, drawing each row through the
 * DrawCondition callback. Last, it brings the frame button to the front and shows it.
 */
using System.Collections.Generic;
using Assets.Code.Accomplishment.Dto;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

public class PlayLevelFrame : MonoBehaviour
{
    #region Field

    private ItemList _itemList;
    private GameObject _frameButton;
    private GameObject _getText;
    private Text _levelName;
    private Text _gradeText;
    private Image _levelIcon;
    private Text _levelGetTime;
    private Color _gray;//灰色

    #endregion Field  

    public void Init()
    {
        var refs = this.GetComponent<GameObjectRef>();
        _frameButton = refs["FrameButton"];
        _getText = refs["GetText"];
        _levelIcon = refs["LevelIcon"].GetComponent<Image>();
        _itemList = refs["Content"].GetComponent<ItemList>();
        _levelName = refs["LevelName"].GetComponent<Text>();
        _gradeText = refs["GradeText"].GetComponent<Text>();
        _levelGetTime = refs["LevelGetTime"].GetComponent<Text>();
    }

    /// <summary>
    /// Being async void, callers cannot await this: the text fields change at once, while the icon
    /// and the condition rows are applied only after the texture request returns.
    /// </summary>
    public async void SetData(PlayLevelDto dto)
    {
        _getText.SetActive(dto.IsGet);
        _levelGetTime.text = dto.GetTime;
        _levelName.text = dto.LevelName;
        _gradeText.text = dto.GoldValue.ToString();

        var texture2D = await ImageCacheService.Instance.LoadTexture2DFromServer(dto.MineLevelIcon);

        UnityUtils.ChangeImageSprite(_levelIcon, texture2D);

        RefreshCondition(dto.LevelConditions);
    }

    void RefreshCondition(List<LevelConditionDto> conditions)
    {
        _itemList.Reset();
        for (int i = 0; i < conditions.Count; i++)
        {
            _itemList.Refresh<LevelConditionDto>(i, conditions[i], DrawCondition, true);
        }

        ShowButton();
    }
    private void DrawCondition(LevelConditionDto arg1, GameObject arg2)
    {
        GameObjectRef refs = arg2.GetComponent<GameObjectRef>();
        // The row's own Content text colour is kept as the "met" colour, so a met condition's sum
        // matches the row text and an unmet one turns red. For example, 3 of 5 shows red " (3/5)",
        // and 5 of 5 uses the content colour.
        _gray = refs["Content"].GetComponent<Text>().color;
        refs["Content"].GetComponent<Text>().text = arg1.Content;
        Text sum = refs["Sum"].GetComponent<Text>();
        sum.color = arg1.CurrentValue >= arg1.TargetValue ? _gray : Color.red;
        sum.text = " (" + arg1.CurrentValue + "/" + arg1.TargetValue + ")";
    }

    private void ShowButton()
    {
        // Moving the button to the last sibling puts it after the condition rows, so it renders on
        // top of them.
        _frameButton.transform.SetAsLastSibling();
        _frameButton.SetActive(true);
    }
}
