/*
 * Checks how UIntValue converts values, that it copies value and key from every ValueBase kind,
 * and that Clone keeps both.
 */
using System;
using Xunit;

public class UIntValueTests
{
    /// <summary>
    /// 70000 becomes 4464 (70000 − 65536), short −1 becomes 65535, 3.9 becomes 3, and the string
    /// "12" parses. The stored value wraps modulo 65536.
    /// </summary>
    [Theory]
    [InlineData(70000, 4464)]
    [InlineData((short)-1, 65535)]
    [InlineData(3.9, 3)]
    [InlineData("12", 12)]
    public void SetObjectValueWrapsTruncatesOrConverts(object value, int expected)
    {
        UIntValue number = new UIntValue();
        number.SetObjectValue(value);
        Assert.Equal(expected, number.Value());
    }

    [Fact]
    public void SetObjectValueRefusesOutOfRangeConversions()
    {
        // A string outside the 16-bit range throws OverflowException instead of wrapping.
        Assert.Throws<OverflowException>(() => new UIntValue().SetObjectValue("70000"));
    }

    /// <summary>
    /// One entry for each of the 15 ValueKind members, each paired with a value that CopyFrom must
    /// turn into 7. 7.9 and 7.5f must lose their fraction, while 6.6m must still give 7.
    /// </summary>
    public static TheoryData<object, object> EachKind = new TheoryData<object, object>
    {
        { new ByteValue(), (byte)7 },
        { new ShortValue(), (short)7 },
        { new IntValue(), 7 },
        { new UShortValue(), (ushort)7 },
        { new FloatValue(), 7.5f },
        { new UIntValue(), 7 },
        { new ULongValue(), 7UL },
        { new LongValue(), 7L },
        { new DoubleValue(), 7.9 },
        { new DecimalValue(), 6.6m },
        { new DateValue(), DateTime.FromOADate(7) },
        { new IntPtrValue(), new IntPtr(7) },
        { new UIntPtrValue(), new UIntPtr(7) },
        { new SByteValue(), (sbyte)7 },
        { new UnitValue(), 7.0 }
    };

    [Theory]
    [MemberData(nameof(EachKind))]
    public void CopyFromTakesEachKindAndItsKey(object kind, object value)
    {
        ValueBase from = (ValueBase)kind;
        from.SetObjectValue(value);
        // Each kind gets its own key string, so the test can tell that the key was copied along
        // with the value.
        from.Key("k" + from.Kind());
        UIntValue copy = new UIntValue();
        copy.CopyFrom(from);
        Assert.Equal(7, copy.Value());
        Assert.Equal("k" + from.Kind(), copy.Key());
    }

    [Fact]
    public void CloneKeepsValueAndKey()
    {
        UIntValue number = new UIntValue();
        number.SetValue(42);
        number.Key("answer");
        UIntValue copy = (UIntValue)number.Clone();
        Assert.Equal(42, copy.Value());
        Assert.Equal("answer", copy.Key());
    }
}
