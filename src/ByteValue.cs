/*
 * Holds one byte behind the ValueBase object interface: SetObjectValue converts its argument with
 * Convert.ToByte, and GetObjectValue returns the stored byte boxed.
 */
using System;

internal sealed class ByteValue : ValueBase
{
    private byte number;

    public byte Value()
    {
        return number;
    }

    public override object GetObjectValue()
    {
        return number;
    }

    public override void SetObjectValue(object value)
    {
        number = Convert.ToByte(value);
    }

    public override ValueKind Kind()
    {
        return ValueKind.Byte;
    }
}
