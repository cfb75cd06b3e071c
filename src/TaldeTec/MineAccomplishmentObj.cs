/*
 * Declares a view component that adds nothing to the behaviour of its base class.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame;

namespace TaldeTec {
    public class MineAccomplishmentObj : MineAccomplishmentObjBase {
        public MineAccomplishmentObj() {
        }
    }
}
