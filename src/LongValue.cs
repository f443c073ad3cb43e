/*
 * Holds one long behind the ValueBase object interface; SetObjectValue converts with
 * Convert.ToInt64, and GetNumber reads the stored value back.
 */
using System;

internal sealed class LongValue : ValueBase
{
    private long number;

    public long GetNumber()
    {
        return number;
    }

    public override object GetObjectValue()
    {
        return number;
    }

    public override void SetObjectValue(object value)
    {
        number = Convert.ToInt64(value);
    }

    public override ValueKind Kind()
    {
        return ValueKind.Long;
    }
}
