/*
 * A Unity UI button that shows and sets the like state of one route. After SetRouteId, SetLike
 * loads the current like flag and total count from PlaceService.Instance. A click asks the service
 * to set the like, then shows the returned state and reloads the count.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
// ReSharper disable once CheckNamespace
namespace TaldeTec
{
	public class ThemeLikeBtn : ThemeLikeBtnBase, IPointerClickHandler
	{
		/// <summary>
		/// Stays 0 until SetRouteId is called, so SetLike or a click before then queries route 0.
		/// </summary>
		private int _routeId;
		public GameObject Like;
		public GameObject NotLike;
		public Text SumText;

		public override void Awake ()
		{
			base.Awake ();
		}

		public void SetRouteId (int id)
		{
			_routeId = id;
		}

		public async void SetLike ()
		{
			var isLike = await PlaceService.Instance.GetLike (PointStateType.Route, _routeId);
			var sum = await PlaceService.Instance.GetLikeNums (PointStateType.Route, _routeId);
			Like.SetActive (isLike);
			NotLike.SetActive (!isLike);
			SumText.text = sum + string.Empty;
		}

		public async void OnPointerClick (PointerEventData eventData)
		{
			var restResult = await PlaceService.Instance.SetLike (PointStateType.Route, _routeId);
			// On failure the shown state and count are left unchanged.
			if (restResult.Success) {
				Like.SetActive (restResult.Result);
				NotLike.SetActive (!restResult.Result);
				var sum = await PlaceService.Instance.GetLikeNums (PointStateType.Route, _routeId);
				SumText.text = sum + string.Empty;
			}
		}
	}
}
