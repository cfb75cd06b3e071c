/*
 * Layout item that shows a route's introduction text: Awake caches the Intro Text, ResetData
 * clears it, and InitData copies the route's Introduction into it.
 */
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;
using FensaBex.TaldeTec.View;

public class RDIntro : LayoutBaseItem {

    private Text _intro;

    // Use this for initialization
    public override void Awake() {
        _intro = transform.Find ("Intro").GetComponent<Text> ();
    }

    public void ResetData() {
        _intro.text = string.Empty;
    }

    // Update is called once per frame
    void Update () {

    }

    public void InitData (RouteService routeservice, RouteDto routeDto) {
        _intro.text = routeDto.Introduction;
    }
}
