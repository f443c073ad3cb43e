using System.Globalization;
using System.Numerics;

/// <summary>
/// A non-negative big integer; the arithmetic is System.Numerics.BigInteger's.
/// </summary>
internal sealed class ItemKey
{
    public static readonly ItemKey One = new ItemKey(BigInteger.One);

    private readonly BigInteger value;

    public ItemKey(BigInteger value)
    {
        this.value = value;
    }

    /// <summary>
    /// Reads hexadecimal digits; a leading zero keeps a high first digit from reading as negative.
    /// </summary>
    public ItemKey(string hex) : this(BigInteger.Parse("0" + hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture))
    {
    }

    public BigInteger Value()
    {
        return value;
    }

    public int SignValue()
    {
        return value.Sign;
    }

    public bool TestBit(int n)
    {
        return !(value >> n).IsEven;
    }

    public override bool Equals(object obj)
    {
        ItemKey other = obj as ItemKey;
        return other != null && value.Equals(other.value);
    }

    public override int GetHashCode()
    {
        return value.GetHashCode();
    }
}
