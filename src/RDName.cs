/*
 * Layout item for a route's header. InitData shows the route name and recommended time, then
 * starts SetNums, which fetches the like and browse counts asynchronously. When a user is logged
 * in, the view is recorded as a browse before the browse count is read.
 */
using FensaBex.TaldeTec.View;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

public class RDName : LayoutBaseItem {
    private RouteDto routeDto;
    private Text _title;
    private Text _intro;
    private Text _selectNums;
    private Text _likeNums;

    // Use this for initialization
    public override void Awake() {
        _title = transform.Find ("Name").GetComponent<Text> ();
        _intro = transform.Find ("Intro").GetComponent<Text> ();
        _selectNums = transform.Find ("SelectNums").GetComponent<Text> ();
        _likeNums = transform.Find ("LikeNums").GetComponent<Text> ();
    }

    void Update () {

    }

    public void ResetData() {
        _title.text = string.Empty;
        _intro.text = string.Empty;
        _selectNums.text = string.Empty;
        _likeNums.text = string.Empty;
    }

    public void InitData (RouteService routeservice, RouteDto routeDto) {
        this.routeDto = routeDto;
        _title.text = routeDto.Name;
        _intro.text = routeDto.RecommendTime;

        // Both counts stay blank until the async fetch fills them.
        _selectNums.text = string.Empty;
        _likeNums.text = string.Empty;
        SetNums();
    }

    public async void SetNums () {
        int liketNums = await PlaceService.Instance.GetLikeNums (PointStateType.Route, routeDto.Id);
        // Counts above 999 are capped for display, so 1000 shows as 999+ while 999 shows as 999.
        _likeNums.text = string.Format ("{0}人赞过", (liketNums > 999) ? "999+" : liketNums.ToString());

        if (UserService.Instance.IsLogin()) {
            await PlaceService.Instance.SetBrowse (PointStateType.Route, routeDto.Id);
        }
        //获取浏览到达的人数
        int num = await PlaceService.Instance.GetBrowseNum (PointStateType.Route, routeDto.Id);
        _selectNums.text = string.Format ("{0}人走过", (num > 999) ? "999+" : num.ToString());
    }
}
