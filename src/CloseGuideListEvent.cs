/*
 * Message type holding one flag, IsClearChooseState, which defaults to false.
 */
using UnityEngine;

public class CloseGuideListEvent
{
    public bool IsClearChooseState = false;
}
