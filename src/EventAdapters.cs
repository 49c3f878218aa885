/*
 * Wraps a parameterless ValueChangeHandler so it can be registered as a UnityAction<bool> or
 * UnityAction<float> listener. The received value is discarded and only the handler is called.
 * Each Adapt call builds a new adapter, so every returned action holds its own handler reference.
 */
using System;
using UnityEngine.Events;

internal delegate void ValueChangeHandler();

[Serializable]
internal sealed class BoolEventAdapter
{
    protected ValueChangeHandler handler;

    public BoolEventAdapter(ValueChangeHandler from) { handler = from; }

    public void Invoke(bool setBool) { handler.Invoke(); }

    public static UnityAction<bool> Adapt(ValueChangeHandler from) { return new UnityAction<bool>(new BoolEventAdapter(from).Invoke); }
}
[Serializable]
internal sealed class FloatEventAdapter
{
    protected ValueChangeHandler handler;

    public FloatEventAdapter(ValueChangeHandler from) { handler = from; }

    public void Invoke(float seconds) { handler.Invoke(); }

    public static UnityAction<float> Adapt(ValueChangeHandler from) { return new UnityAction<float>(new FloatEventAdapter(from).Invoke); }
}
