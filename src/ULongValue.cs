/*
 * Holds one ulong behind the ValueBase object interface: SetObjectValue converts its argument with
 * Convert.ToUInt64, and GetObjectValue returns the stored value boxed.
 */
using System;

internal sealed class ULongValue : ValueBase
{
    private ulong number;

    public ulong Value()
    {
        return number;
    }

    public override object GetObjectValue()
    {
        return number;
    }

    public override void SetObjectValue(object value)
    {
        number = Convert.ToUInt64(value);
    }

    public override ValueKind Kind()
    {
        return ValueKind.ULong;
    }
}
