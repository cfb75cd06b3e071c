/*
 * Plain message classes for route comments. One carries an outgoing comment's text, route id and
 * comment type; the other carries received comment data with its type. Both store values through
 * properties without any checks.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

public class RouteCommentEvent_Send {
    private int routeId;
    public TaldeTec.CommentType CommentType { get; set; }
    private string comment;
    public string Comment {
        get {
            return comment;
        }
        set {
            comment = value;
        }
    }
    public int RouteId {
        get {
            return routeId;
        }
        set { routeId = value; }
    }

}

public class RouteCommentEvent_Revice {
    public TaldeTec.CommentType CommentType { get; set; }
    private CommentData placeCommentData;

    public CommentData PlaceCommentData {
        get {
            return placeCommentData;
        }
        set {
            placeCommentData = value;
        }
    }
}
