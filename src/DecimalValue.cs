/*
 * Holds one decimal behind the ValueBase object interface: SetObjectValue converts its argument
 * with Convert.ToDecimal, and GetObjectValue returns the stored value boxed.
 */
using System;

internal sealed class DecimalValue : ValueBase
{
    private decimal number;

    public decimal Value()
    {
        return number;
    }

    public override object GetObjectValue()
    {
        return number;
    }

    public override void SetObjectValue(object value)
    {
        number = Convert.ToDecimal(value);
    }

    public override ValueKind Kind()
    {
        return ValueKind.Decimal;
    }
}
