/*
 * Declares an event type with no fields, so an instance carries nothing beyond its own type.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class DeleteHistoryEvent {
    public DeleteHistoryEvent() {
    }
}
