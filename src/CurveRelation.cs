using System;
using System.Numerics;

/// <summary>
/// The curve y^2 + xy = x^3 + ax^2 + b over GF(2^m); first is a and second is b.
/// </summary>
internal sealed class CurveRelation : IRelation
{
    private readonly int m;

    private readonly int k1;

    private readonly int k2;

    private readonly int k3;

    public CurveRelation(int m, int k1, int k2, int k3, ItemKey a, ItemKey b)
    {
        this.m = m;
        this.k1 = k1;
        this.k2 = k2;
        this.k3 = k3;
        first = Create(a);
        second = Create(b);
    }

    public override Expression Create(ItemKey s)
    {
        return new FieldElement(m, k1, k2, k3, s.Value());
    }

    public override JoinResult Create(ItemKey x, ItemKey y, bool withCompression)
    {
        return new CurvePoint(this, Create(x), Create(y), withCompression);
    }

    public override JoinResult Create()
    {
        return new CurvePoint(this, null, null);
    }

    /// <summary>
    /// Decodes 00 as infinity, 04 X Y as an uncompressed point, and 02 X or 03 X as a compressed
    /// point whose last bit of the first byte is the compression bit.
    /// </summary>
    public override JoinResult Create(byte[] encoded)
    {
        int length = (m + 7) / 8;
        switch (encoded[0])
        {
        case 0x00:
            return Create();
        case 0x02:
        case 0x03:
            return Decompress(encoded[0] & 1, Create(Read(encoded, 1, length)));
        case 0x04:
            return Create(Read(encoded, 1, length), Read(encoded, 1 + length, length), false);
        default:
            throw new ArgumentException("Invalid point encoding " + encoded[0]);
        }
    }

    private static ItemKey Read(byte[] encoded, int offset, int length)
    {
        return new ItemKey(new BigInteger(new ReadOnlySpan<byte>(encoded, offset, length), true, true));
    }

    /// <summary>
    /// Solves z^2 + z = x + a + b / x^2 by the half-trace (m odd), picks the root whose last bit is
    /// the compression bit, and gives y = x * z. For x = 0, y is the square root of b.
    /// </summary>
    private JoinResult Decompress(int yTilde, Expression x)
    {
        Expression y = second;
        if (x.ToBigInteger().SignValue() == 0)
        {
            for (int i = 0; i < m - 1; i++)
            {
                y = y.Square();
            }
        }
        else
        {
            Expression beta = x.Add(first).Add(second.Divide(x.Square()));
            Expression z = beta;
            for (int i = 0; i < (m - 1) / 2; i++)
            {
                z = z.Square().Square().Add(beta);
            }
            if (!z.Square().Add(z).Equals(beta))
            {
                throw new ArgumentException("Invalid point compression");
            }
            if (z.ToBigInteger().TestBit(0) != (yTilde == 1))
            {
                z = z.Add(Create(ItemKey.One));
            }
            y = x.Multiply(z);
        }
        return new CurvePoint(this, x, y, true);
    }
}
