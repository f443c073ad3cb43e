/*
 * Holds one float behind the ValueBase object interface: SetObjectValue converts its argument with
 * Convert.ToSingle, and GetObjectValue returns the stored value boxed.
 */
using System;

internal sealed class FloatValue : ValueBase
{
    private float number;

    public float Value()
    {
        return number;
    }

    public override object GetObjectValue()
    {
        return number;
    }

    public override void SetObjectValue(object value)
    {
        number = Convert.ToSingle(value);
    }

    public override ValueKind Kind()
    {
        return ValueKind.Float;
    }
}
