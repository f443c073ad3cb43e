/*
 * Holds one int behind the ValueBase object interface: SetObjectValue converts its argument with
 * Convert.ToInt32, and GetObjectValue returns the stored value boxed.
 */
using System;

internal sealed class IntValue : ValueBase
{
    private int number;

    public int Value()
    {
        return number;
    }

    public override object GetObjectValue()
    {
        return number;
    }

    public override void SetObjectValue(object value)
    {
        number = Convert.ToInt32(value);
    }

    public override ValueKind Kind()
    {
        return ValueKind.Int;
    }
}
