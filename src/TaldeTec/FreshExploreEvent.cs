/*
 * Empty subclass of FreshExploreEventBase; the controller publishes this type carrying four ids.
 */
using UnityEngine;

namespace TaldeTec
{
    public class FreshExploreEvent : FreshExploreEventBase
    {
    }
}
