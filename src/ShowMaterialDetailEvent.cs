/*
 * Declares a class pairing an ExchangeMaterialType with a material id in two public fields.
 */
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class ShowMaterialDetailEvent  {
    public TaldeTec.ExchangeMaterialType MaterialType;
    public int MaterialId;
}
