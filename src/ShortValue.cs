/*
 * Holds one short behind the ValueBase object interface: SetObjectValue converts its argument with
 * Convert.ToInt16, and GetObjectValue returns the stored value boxed.
 */
using System;

internal sealed class ShortValue : ValueBase
{
    private short number;

    public short Value()
    {
        return number;
    }

    public override object GetObjectValue()
    {
        return number;
    }

    public override void SetObjectValue(object value)
    {
        number = Convert.ToInt16(value);
    }

    public override ValueKind Kind()
    {
        return ValueKind.Short;
    }
}
