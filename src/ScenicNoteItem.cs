/*
 * Clicking this entry plays the "click" sound, then opens TravelNotesGui with the note's name,
 * JSON path, id and PersonalPay value from Dto, in that order.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TaldeTec;
public class ScenicNoteItem : MonoBehaviour,IPointerClickHandler
{
    public TravelNoteDto Dto;
    public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.Instance.PlayAudio("click");
        GuiManager.Instance.Open<TravelNotesGui>(Dto.NoteName,Dto.JsonPath,Dto.Id,Dto.PersonalPay);
    }
}
