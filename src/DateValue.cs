using System;

/// <summary>
/// Holds its date as an OLE Automation date.
/// </summary>
internal sealed class DateValue : ValueBase
{
    private double number;

    public double Value()
    {
        return number;
    }

    public override object GetObjectValue()
    {
        return DateTime.FromOADate(number);
    }

    public override void SetObjectValue(object value)
    {
        number = Convert.ToDateTime(value).ToOADate();
    }

    public override ValueKind Kind()
    {
        return ValueKind.Date;
    }
}
