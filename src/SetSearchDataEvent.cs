/*
 * Declares an event type with no fields, so only its type tells it apart from other events.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class SetSearchDataEvent {
    public SetSearchDataEvent() {
    }
}
