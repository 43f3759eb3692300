/*
 * Event delegate whose arguments are typed by the changed value's type.
 */
namespace VR.Tool.Core.Models;

public delegate void ValueChangedEventHandler<TValue>(object sender, ValueChangedEventArgs<TValue> e);
