/*
 * Tests K-163 point arithmetic and decoding. The curve uses a = b = 1 together with the registry's
 * base point and order. The tests check that doubling matches self-addition, that G plus its
 * negation is infinity, and that a local double-and-add gives infinity for nG. They also check
 * that incomplete or mixed-field points are refused and that the three point encodings decode.
 */
using System;
using System.Numerics;
using Xunit;

public class CurveTests
{
    /// <summary>
    /// These are the same parameters as the registry's K-163 entry, so descriptors built from this
    /// curve can be compared with ones the registry gives.
    /// </summary>
    internal static readonly CurveRelation K163 = new CurveRelation(163, 3, 6, 7, ItemKey.One, ItemKey.One);

    internal const string Gx = "02FE13C0537BBC11ACAA07D793DE4E6D5E5C94EEE8";

    internal const string Gy = "0289070FB05D38FF58321F2E800536D538CCDAA3D9";

    internal const string N = "04000000000000000000020108A2E0CC0D99F8A5EF";

    internal static readonly JoinResult G = K163.Create(new ItemKey(Gx), new ItemKey(Gy), false);

    /// <summary>
    /// Left-to-right double-and-add: start at infinity, double once per bit of k from the top, and
    /// add point where the bit is set. For k = 5 (101) the result goes infinity, G, 2G, 4G, 5G; k =
    /// 0 gives infinity.
    /// </summary>
    private static JoinResult Times(BigInteger k, JoinResult point)
    {
        JoinResult result = point.ownerCurve.Create();
        for (int i = (int)k.GetBitLength() - 1; i >= 0; i--)
        {
            result = result.Twice();
            if (!(k >> i).IsEven)
            {
                result = result.Add(point);
            }
        }
        return result;
    }

    [Fact]
    public void AddsAndDoublesOnK163()
    {
        Assert.Equal(G.Twice(), G.Add(G));
        Assert.False(G.Twice().IsPointAtInfinity());
        Assert.True(G.Add(G.Negate()).IsPointAtInfinity());
        BigInteger n = new ItemKey(N).Value();
        Assert.True(Times(n, G).IsPointAtInfinity());
        // Since nG is infinity, (n−1)G must be the negation of G.
        Assert.Equal(G.Negate(), Times(n - 1, G));
    }

    [Fact]
    public void RefusesIncompleteOrMixedPoints()
    {
        Expression x = K163.Create(new ItemKey(Gx));
        Assert.Throws<ArgumentException>(() => new CurvePoint(K163, x, null));
        Assert.Throws<ArgumentException>(() => new CurvePoint(K163, null, x));
        // An element of a different field (m = 233) must be refused as either coordinate.
        Expression other = new FieldElement(233, 74, 0, 0, BigInteger.One);
        Assert.Throws<ArgumentException>(() => new CurvePoint(K163, x, other));
        Assert.Throws<ArgumentException>(() => new CurvePoint(K163, other, other));
    }

    [Fact]
    public void DecodesEncodedPoints()
    {
        Assert.True(K163.Create(new byte[] { 0 }).IsPointAtInfinity());
        Assert.Equal(G, K163.Create(Convert.FromHexString("04" + Gx + Gy)));
        // Prefix 03 sets the compression bit to 1, which must pick G's own y. Prefix 02 picks the
        // other root, which gives −G.
        Assert.Equal(G, K163.Create(Convert.FromHexString("03" + Gx)));
        Assert.Equal(G.Negate(), K163.Create(Convert.FromHexString("02" + Gx)));
    }
}
