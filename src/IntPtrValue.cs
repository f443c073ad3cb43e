/*
 * Holds one IntPtr behind the ValueBase object interface. SetObjectValue unboxes its argument
 * directly, so any argument that is not a boxed IntPtr throws InvalidCastException.
 */
using System;

internal sealed class IntPtrValue : ValueBase
{
    private IntPtr number;

    public IntPtr Value()
    {
        return number;
    }

    public override object GetObjectValue()
    {
        return number;
    }

    public override void SetObjectValue(object value)
    {
        number = (IntPtr)value;
    }

    public override ValueKind Kind()
    {
        return ValueKind.IntPtr;
    }
}
