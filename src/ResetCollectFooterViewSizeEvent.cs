/*
 * Carries one MainpageFunctionPanelState value, Type, as its only field.
 */
using UnityEngine;
using TaldeTec;

public class ResetCollectFooterViewSizeEvent
{
    public MainpageFunctionPanelState Type;
}
