using System;

/// <summary>
/// Holds its number as a double; UIntValue.CopyFrom casts it to ushort.
/// </summary>
internal sealed class UnitValue : ValueBase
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
        return ValueKind.Unit;
    }
}
