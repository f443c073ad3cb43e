using System;

internal sealed class DoubleValue : ValueBase
{
    private double number;

    public double Value()
    {
        return number;
    }

    public override object GetObjectValue()
    {
        return number;
    }

    public override void SetObjectValue(object value)
    {
        number = Convert.ToDouble(value);
    }

    public override ValueKind Kind()
    {
        return ValueKind.Double;
    }
}
