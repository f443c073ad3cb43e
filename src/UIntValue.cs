/*
 * Holds a 16-bit unsigned number (ushort) as a ValueBase and converts other values into it.
 * SetObjectValue casts boxed numeric types directly and sends anything else through
 * Convert.ToUInt16. CopyFrom copies the key, then converts from whichever ValueBase kind it is
 * given. Clone makes a separate object with the same number and key.
 */
using System;

internal sealed class UIntValue : ValueBase
{
    private ushort number;

    public ushort Value()
    {
        return number;
    }

    public void SetValue(ushort value)
    {
        number = value;
    }

    public override object GetObjectValue()
    {
        return Value();
    }

    public override void SetObjectValue(object value)
    {
        // Direct casts don't check range: in an unchecked context an integer keeps its low 16
        // bits, e.g. int 70000 becomes 4464 and short -1 becomes 65535. Unlisted types such as
        // byte, ushort, decimal or string go through Convert.ToUInt16, which throws
        // OverflowException for numbers out of range.
        if (value is short)
        {
            SetValue((ushort)(short)value);
            return;
        }
        if (value is int)
        {
            SetValue((ushort)(int)value);
            return;
        }
        if (value is long)
        {
            SetValue((ushort)(long)value);
            return;
        }
        if (value is uint)
        {
            SetValue((ushort)(uint)value);
            return;
        }
        if (value is ulong)
        {
            SetValue((ushort)(ulong)value);
            return;
        }
        if (value is float)
        {
            SetValue((ushort)(float)value);
            return;
        }
        if (value is double)
        {
            SetValue((ushort)(double)value);
            return;
        }
        SetValue(Convert.ToUInt16(value));
    }

    public override ValueBase Clone()
    {
        UIntValue copy = new UIntValue();
        copy.SetValue(number);
        copy.Key(Key());
        return copy;
    }

    public override ValueKind Kind()
    {
        return ValueKind.UInt;
    }

    public override ValueBase CopyFrom(ValueBase toCopy)
    {
        // The key is copied before the kind is checked, so an unsupported kind throws
        // ArgumentOutOfRangeException with this object's key already overwritten.
        Key(toCopy.Key());
        switch (toCopy.Kind())
        {
        case ValueKind.Byte:
            SetValue(((ByteValue)toCopy).Value());
            break;
        case ValueKind.Short:
            SetValue((ushort)((ShortValue)toCopy).Value());
            break;
        case ValueKind.Int:
            SetValue((ushort)((IntValue)toCopy).Value());
            break;
        case ValueKind.UShort:
            SetValue(((UShortValue)toCopy).Value());
            break;
        case ValueKind.Float:
            SetValue((ushort)((FloatValue)toCopy).Value());
            break;
        case ValueKind.UInt:
            SetValue(((UIntValue)toCopy).Value());
            break;
        case ValueKind.ULong:
            SetValue((ushort)((ULongValue)toCopy).Value());
            break;
        case ValueKind.Long:
            SetValue((ushort)((LongValue)toCopy).GetNumber());
            break;
        case ValueKind.Double:
            SetValue((ushort)((DoubleValue)toCopy).Value());
            break;
        // Decimal and Date values go through Convert.ToUInt16 instead of a cast.
        case ValueKind.Decimal:
            SetValue(Convert.ToUInt16(((DecimalValue)toCopy).Value()));
            break;
        case ValueKind.Date:
            SetValue(Convert.ToUInt16(((DateValue)toCopy).Value()));
            break;
        case ValueKind.IntPtr:
            // Pointer-sized values are first narrowed to 32 bits, then cast to 16.
            SetValue((ushort)(int)((IntPtrValue)toCopy).Value());
            break;
        case ValueKind.UIntPtr:
            SetValue((ushort)(uint)((UIntPtrValue)toCopy).Value());
            break;
        case ValueKind.SByte:
            SetValue((ushort)((SByteValue)toCopy).Value());
            break;
        case ValueKind.Unit:
            SetValue((ushort)((UnitValue)toCopy).Value());
            break;
        default:
            throw new ArgumentOutOfRangeException();
        }
        return this;
    }
}
