/*
 * Does GF(2^m) arithmetic on BigInteger bit patterns. Addition is XOR. Multiplication is a
 * carry-less shift-and-XOR followed by reduction modulo the field polynomial. Square calls
 * Multiply, and Divide multiplies by the result of Invert. Each operation returns a new element
 * with the same m and k values, so an element never changes after it is built. CheckSameField is a
 * separate test that callers can run before mixing elements.
 */
using System;
using System.Numerics;

/// <summary>
/// An element of GF(2^m) in polynomial basis: bit i of x is the coefficient of z^i. The reduction
/// polynomial is z^m + z^k3 + z^k2 + z^k1 + 1, a trinomial when k2 and k3 are 0.
/// </summary>
internal sealed class FieldElement : Expression
{
    private readonly int m;

    private readonly int k1;

    private readonly int k2;

    private readonly int k3;

    private readonly BigInteger x;

    public FieldElement(int m, int k1, int k2, int k3, BigInteger x)
    {
        this.m = m;
        this.k1 = k1;
        this.k2 = k2;
        this.k3 = k3;
        this.x = x;
    }

    private BigInteger Polynomial()
    {
        // For the curves here (m = 163, k1 = 3, k2 = 6, k3 = 7) this sets bits 163, 7, 6, 3 and 0.
        // If k2 and k3 are 0, those ORs land on bit 0 again, which leaves a trinomial.
        return BigInteger.One << m | BigInteger.One << k3 | BigInteger.One << k2 | BigInteger.One << k1 | BigInteger.One;
    }

    private FieldElement With(BigInteger value)
    {
        return new FieldElement(m, k1, k2, k3, value);
    }

    public override ItemKey ToBigInteger()
    {
        return new ItemKey(x);
    }

    public override Expression Add(Expression b)
    {
        return With(x ^ ((FieldElement)b).x);
    }

    public override Expression Multiply(Expression b)
    {
        BigInteger product = BigInteger.Zero;
        BigInteger shifted = x;
        // For each set bit of b, this XORs in x shifted to that bit's position. Example:
        // (z+1)(z+1) gives 0b11 ^ 0b110 = 0b101, which is z^2 + 1.
        for (BigInteger rest = ((FieldElement)b).x; !rest.IsZero; rest >>= 1)
        {
            if (!rest.IsEven)
            {
                product ^= shifted;
            }
            shifted <<= 1;
        }
        BigInteger polynomial = Polynomial();
        // Clears the bits from the top down to bit m by XORing in a copy of the polynomial whose
        // leading bit lines up with bit i. That copy changes only bits at or below i, so later
        // steps see the lowered bits. A zero product has bit length 0 and skips the loop.
        for (int i = (int)product.GetBitLength() - 1; i >= m; i--)
        {
            if (!(product >> i).IsEven)
            {
                product ^= polynomial << (i - m);
            }
        }
        return With(product);
    }

    public override Expression Divide(Expression b)
    {
        return Multiply(b.Invert());
    }

    public override Expression Square()
    {
        return Multiply(this);
    }

    /// <summary>
    /// The extended Euclidean algorithm over polynomials with coefficients in GF(2).
    /// </summary>
    public override Expression Invert()
    {
        if (x.IsZero)
        {
            throw new DivideByZeroException("Zero has no inverse");
        }
        BigInteger u = x;
        BigInteger v = Polynomial();
        BigInteger g1 = BigInteger.One;
        BigInteger g2 = BigInteger.Zero;
        // Keeps the invariant g1*x ≡ u and g2*x ≡ v modulo the polynomial. Each step cancels u's
        // top bit with v shifted to the same degree, so u's degree falls. When u reaches 1, g1 is
        // the inverse. Reaching 1 needs x and the polynomial to share no factor.
        while (!u.IsOne)
        {
            // j is the difference in degree. When v is the longer polynomial, the pairs swap so
            // that the shift is never negative. With j = 0, u ^= v still drops u's top bit.
            int j = (int)(u.GetBitLength() - v.GetBitLength());
            if (j < 0)
            {
                (u, v) = (v, u);
                (g1, g2) = (g2, g1);
                j = -j;
            }
            u ^= v << j;
            g1 ^= g2 << j;
        }
        return With(g1);
    }

    private bool IsSameField(FieldElement other)
    {
        return m == other.m && k1 == other.k1 && k2 == other.k2 && k3 == other.k3;
    }

    public static void CheckSameField(Expression a, Expression b)
    {
        FieldElement first = a as FieldElement;
        FieldElement second = b as FieldElement;
        // The as-casts give null for anything that is not a FieldElement, including null itself,
        // so those cases also throw.
        if (first == null || second == null || !first.IsSameField(second))
        {
            throw new ArgumentException("Field elements are not of the same field");
        }
    }

    public override bool Equals(object obj)
    {
        FieldElement other = obj as FieldElement;
        // Two elements are equal only when both the field parameters and the bits match, so equal
        // bits in different fields do not compare equal.
        return other != null && IsSameField(other) && x.Equals(other.x);
    }

    public override int GetHashCode()
    {
        return m ^ k1 ^ k2 ^ k3 ^ x.GetHashCode();
    }
}
