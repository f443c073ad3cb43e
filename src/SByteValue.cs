/*
 * Holds one sbyte behind the ValueBase object interface: SetObjectValue converts its argument with
 * Convert.ToSByte, and GetObjectValue returns the stored value boxed.
 */
using System;

internal sealed class SByteValue : ValueBase
{
    private sbyte number;

    public sbyte Value()
    {
        return number;
    }

    public override object GetObjectValue()
    {
        return number;
    }

    public override void SetObjectValue(object value)
    {
        number = Convert.ToSByte(value);
    }

    public override ValueKind Kind()
    {
        return ValueKind.SByte;
    }
}
