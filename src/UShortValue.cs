/*
 * Holds one ushort behind the ValueBase object interface: SetObjectValue converts its argument
 * with Convert.ToUInt16, and GetObjectValue returns the stored value boxed.
 */
using System;

internal sealed class UShortValue : ValueBase
{
    private ushort number;

    public ushort Value()
    {
        return number;
    }

    public override object GetObjectValue()
    {
        return number;
    }

    public override void SetObjectValue(object value)
    {
        number = Convert.ToUInt16(value);
    }

    public override ValueKind Kind()
    {
        return ValueKind.UShort;
    }
}
