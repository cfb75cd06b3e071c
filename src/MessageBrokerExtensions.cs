/*
 * Implements a type-keyed publish and subscribe hub: one synchronized UniRx Subject per message
 * type, held in a static dictionary shared by every MessageBroker, since the broker argument is
 * never read. ReceiveEvent creates the subject for a type on first use, and PublishEvent delivers
 * only to a type that already has one. The Clear methods drop subjects, after which existing
 * subscriptions receive nothing more and new ReceiveEvent calls start a fresh subject.
 */
using System;
using System.Collections.Generic;
using UniRx;

/// <summary>
/// 消息订阅发布数据
/// </summary>
public static class MessageBrokerExtensions
{
    public static readonly MessageBroker Singer = new MessageBroker();

    private static readonly Dictionary<Type, object> messageBrokers = new Dictionary<Type, object>();
    public static void PublishEvent<T>(this MessageBroker messageBroker, T t)
    {
        object subject;
        lock (messageBrokers)
        {
            if (!messageBrokers.TryGetValue(typeof(T), out subject))
            {
                // A type with no subscription yet drops the message silently. The key is the exact
                // type T, so subscribers of a base type do not see derived messages.
                return;
            }
        }
        ((ISubject<T>)subject).OnNext(t);
    }

    public static IObservable<T> ReceiveEvent<T>(this MessageBroker messageBroker)
    {
        object subject;
        lock (messageBrokers)
        {
            if (!messageBrokers.TryGetValue(typeof(T), out subject))
            {
                ISubject<T> newSubject = new Subject<T>().Synchronize();//同步
                subject = newSubject;
                messageBrokers.Add(typeof(T), subject);
            }
        }
        return ((IObservable<T>)subject).AsObservable();
    }

    public static void ClearMessage<T>(this T t, object notifier)
    {
        lock (messageBrokers)
        {
            // notifier serves only as the out slot; T comes from the static type of the receiver,
            // so calling this on a value clears that value's type.
            if (messageBrokers.TryGetValue(typeof(T), out notifier))
            {
                messageBrokers.Remove(typeof(T));
            }
        }
    }
    public static void ClearaMessage<T>(this T t)
    {
        lock (messageBrokers)
        {
            ISubject<T> newSubject = new Subject<T>().Synchronize();//同步
            object notifier = newSubject;
            if (messageBrokers.TryGetValue(typeof(T), out notifier))
            {
                messageBrokers.Remove(typeof(T));
            }
        }
    }
    public static void ClearAllMessage<T>(this T t)
    {
        lock (messageBrokers)
        {
            // T is not used; every type is cleared.
            messageBrokers.Clear();
        }
    }
}
