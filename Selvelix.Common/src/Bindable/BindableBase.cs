/*
 * Base for bindable objects. SetProperty writes a backing field only when the new value differs.
 * It then raises PropertyChanged for the property, runs an optional event and action, raises
 * PropertyChanged for any dependent names, and marks the object dirty. The shorter overloads all
 * route into the full SetProperty, each filling one optional argument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Selvelix.Common.Bindable;

public abstract class BindableBase : INotifyPropertyChanged
{
    /// <summary>
    /// Set to true by SetProperty on each real change unless supportsDirtiness is false; this class
    /// never sets it back to false.
    /// </summary>
    public virtual bool IsDirty { get; set; }
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected bool SetProperty<T>(
        ref T member,
        T value,
        [CallerMemberName] string propertyName = null,
        IEnumerable<string> notificationPropertyNames = null,
        bool supportsDirtiness = true,
        EventHandler changeNotificationEvent = null,
        Action changeAction = null
    )
    {
        // Uses EqualityComparer<T>.Default, so assigning an equal value raises nothing, leaves
        // IsDirty untouched and returns false.
        if (!EqualityComparer<T>.Default.Equals(member, value))
        {
            member = value;
            // The property's own notification fires first, so the callbacks and the dependent
            // notifications that follow already see the new value stored.
            OnPropertyChanged(propertyName);

            changeNotificationEvent?.Invoke(this, EventArgs.Empty);

            changeAction?.Invoke();

            if (notificationPropertyNames != null)
            {
                foreach (string dependentPropertyName in notificationPropertyNames)
                {
                    OnPropertyChanged(dependentPropertyName);
                }
            }

            if (supportsDirtiness)
                IsDirty = true;

            return true;
        }

        return false;
    }

    protected bool SetProperty<T>(ref T member, T value, IEnumerable<string> others, [CallerMemberName] string propertyName = null)
    {
        return SetProperty(ref member, value, propertyName, others);
    }

    protected bool SetProperty<T>(ref T member, T value, EventHandler onChanged, [CallerMemberName] string propertyName = null)
    {
        return SetProperty(ref member, value, propertyName, changeNotificationEvent: onChanged);
    }

    protected bool SetProperty<T>(ref T member, T value, Action onChanged, [CallerMemberName] string propertyName = null)
    {
        return SetProperty(ref member, value, propertyName, changeAction: onChanged);
    }

    /// <summary>
    /// A call with extra string arguments binds here; for example SetProperty(ref _a, v, nameof(A),
    /// nameof(Sum)) notifies A and then Sum.
    /// </summary>
    protected bool SetProperty<T>(ref T member, T value, [CallerMemberName] string propertyName = null, params string[] propertyDependentOn)
    {
        // The cast sends the array into the IEnumerable parameter of the full overload; passing
        // the array as is could bind back to this params overload.
        return SetProperty(ref member, value, propertyName, (IEnumerable<string>)propertyDependentOn);
    }
}
