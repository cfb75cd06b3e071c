/*
 * Clicking this entry plays the "click" sound, then opens ScenicAdvertisementGui through
 * GuiManager with the entry's advertisement name and JSON path from Dto.
 */
using Assets.Code.ScenicArea.Dto;
using FensaBex.Common;
using Newtonsoft.Json;
using TaldeTec;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class AdvertisementItem : MonoBehaviour,IPointerClickHandler
{
    public Assets.Code.ScenicArea.Dto.ScenicInfo.ScenicAdvertisementDto Dto;
    public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.Instance.PlayAudio("click");
        GuiManager.Instance.Open<ScenicAdvertisementGui>(Dto.AdvertisementName, Dto.JsonPath);
    }
}
