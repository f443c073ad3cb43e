/*
 * Holds one UIntPtr behind the ValueBase object interface. SetObjectValue unboxes its argument
 * directly, so any argument that is not a boxed UIntPtr throws InvalidCastException.
 */
using System;

internal sealed class UIntPtrValue : ValueBase
{
    private UIntPtr number;

    public UIntPtr Value()
    {
        return number;
    }

    public override object GetObjectValue()
    {
        return number;
    }

    public override void SetObjectValue(object value)
    {
        number = (UIntPtr)value;
    }

    public override ValueKind Kind()
    {
        return ValueKind.UIntPtr;
    }
}
