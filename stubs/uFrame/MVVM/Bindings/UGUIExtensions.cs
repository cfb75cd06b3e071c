// Stand-in for uFrame.MVVM.Bindings.UGUIExtensions (uFrame MVVM): bindings between view-model properties and UnityEngine.UI controls.
using System;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine.UI;

namespace uFrame.MVVM.Bindings
{
    public static class UGUIExtensions
    {
        /// <summary>Shows the property's value (through formatter, or ToString) in the text now and on every set.</summary>
        public static IDisposable BindTextToProperty<T>(this ViewBase view, Text text, P<T> property, Func<T, string> formatter = null)
        {
            Action<T> show = value =>
            {
                if (text != null)
                {
                    text.text = formatter != null ? formatter(value) : (value == null ? string.Empty : value.ToString());
                }
            };
            show(property.Value);
            var subscription = property.Subscribe(show);
            view.AddDisposable(subscription);
            return subscription;
        }

        /// <summary>Two-way: the input shows the property, and what is typed is set on the property.</summary>
        public static IDisposable BindInputFieldToProperty(this ViewBase view, InputField input, P<string> property)
        {
            if (input == null)
            {
                return System.Reactive.Disposables.Disposable.Empty;
            }

            input.text = property.Value ?? string.Empty;
            // Shows the property's value now, not the one notified: a handler before this one may have changed it since.
            var fromProperty = property.Subscribe(value =>
            {
                if (input.text != (property.Value ?? string.Empty))
                {
                    input.text = property.Value ?? string.Empty;
                }
            });
            UnityEngine.Events.UnityAction<string> onChanged = value =>
            {
                if (property.Value != value)
                {
                    property.Value = value;
                }
            };
            input.onValueChanged.AddListener(onChanged);
            var subscription = System.Reactive.Disposables.Disposable.Create(() =>
            {
                fromProperty.Dispose();
                input.onValueChanged.RemoveListener(onChanged);
            });
            view.AddDisposable(subscription);
            return subscription;
        }

        /// <summary>Two-way: the toggle shows the property, and switching it sets the property.</summary>
        public static IDisposable BindToggleToProperty(this ViewBase view, Toggle toggle, P<bool> property)
        {
            if (toggle == null)
            {
                return System.Reactive.Disposables.Disposable.Empty;
            }

            toggle.isOn = property.Value;
            var fromProperty = property.Subscribe(value =>
            {
                if (toggle.isOn != value)
                {
                    toggle.isOn = value;
                }
            });
            UnityEngine.Events.UnityAction<bool> onChanged = value =>
            {
                if (property.Value != value)
                {
                    property.Value = value;
                }
            };
            toggle.onValueChanged.AddListener(onChanged);
            var subscription = System.Reactive.Disposables.Disposable.Create(() =>
            {
                fromProperty.Dispose();
                toggle.onValueChanged.RemoveListener(onChanged);
            });
            view.AddDisposable(subscription);
            return subscription;
        }

        /// <summary>Two-way: the slider shows the property, and moving it sets the property.</summary>
        public static IDisposable BindSliderToProperty(this ViewBase view, Slider slider, P<float> property)
        {
            if (slider == null)
            {
                return System.Reactive.Disposables.Disposable.Empty;
            }

            slider.value = property.Value;
            var fromProperty = property.Subscribe(value =>
            {
                if (slider.value != value)
                {
                    slider.value = value;
                }
            });
            UnityEngine.Events.UnityAction<float> onChanged = value =>
            {
                if (property.Value != value)
                {
                    property.Value = value;
                }
            };
            slider.onValueChanged.AddListener(onChanged);
            var subscription = System.Reactive.Disposables.Disposable.Create(() =>
            {
                fromProperty.Dispose();
                slider.onValueChanged.RemoveListener(onChanged);
            });
            view.AddDisposable(subscription);
            return subscription;
        }
    }
}
