/*
 * Implements point arithmetic on a curve over a binary field, using the characteristic-two
 * formulas for y² + xy = x³ + a·x² + b. The owner curve's First() supplies a. Add checks that both
 * points share a curve and hands off to AddPoints. AddPoints falls back to Twice for equal points
 * and returns the curve's point at infinity for a point and its negative. Points built here carry
 * this point's compression flag.
 */
using System;

internal sealed class CurvePoint : CurvePointBase
{
    public CurvePoint(IRelation curve, Expression x, Expression y) : this(curve, x, y, false)
    {
    }

    public CurvePoint(IRelation curve, Expression x, Expression y, bool withCompression) : base(curve, x, y, withCompression)
    {
        // Coordinates must be both null or both set; when set, they must belong to the same field
        // as each other and as the curve coefficient a.
        if ((x != null && y == null) || (x == null && y != null))
        {
            throw new ArgumentException("Exactly one of the field elements is null");
        }
        if (x != null)
        {
            FieldElement.CheckSameField(xCoord, yCoord);
            FieldElement.CheckSameField(xCoord, ownerCurve.First());
        }
    }

    protected internal override bool CompressionBit()
    {
        // For x ≠ 0 the bit is the lowest bit of y/x; a point with x = 0 always gives false.
        return GetX().ToBigInteger().SignValue() != 0 && GetY().Multiply(GetX().Invert()).ToBigInteger().TestBit(0);
    }

    public override JoinResult Add(JoinResult b)
    {
        CheckSameCurve(this, b);
        return AddPoints((CurvePoint)b);
    }

    internal CurvePoint AddPoints(CurvePoint b)
    {
        if (IsPointAtInfinity())
        {
            return b;
        }
        if (b.IsPointAtInfinity())
        {
            return this;
        }
        FieldElement lambda;
        FieldElement x3;
        FieldElement x2 = (FieldElement)b.GetX();
        FieldElement y2 = (FieldElement)b.GetY();
        // Equal x means the points are either equal or negatives (y2 = x + y1 in this field), so
        // the sum is either a doubling or the point at infinity.
        if (xCoord.Equals(x2))
        {
            if (yCoord.Equals(y2))
            {
                return (CurvePoint)Twice();
            }
            return (CurvePoint)ownerCurve.Create();
        }
        // Chord slope λ = (y1 + y2)/(x1 + x2); then x3 = λ² + λ + x1 + x2 + a and y3 = λ(x1 + x3)
        // + x3 + y1.
        Expression sumX = xCoord.Add(x2);
        lambda = (FieldElement)yCoord.Add(y2).Divide(sumX);
        x3 = (FieldElement)lambda.Square().Add(lambda).Add(sumX).Add(ownerCurve.First());
        return new CurvePoint(ownerCurve, x3, lambda.Multiply(xCoord.Add(x3)).Add(x3).Add(yCoord), compressed);
    }

    private static void CheckSameCurve(JoinResult a, JoinResult b)
    {
        if (!a.ownerCurve.Equals(b.ownerCurve))
        {
            throw new ArgumentException("Points of different curves cannot be mixed");
        }
    }

    public override JoinResult Negate()
    {
        // In characteristic two the negative of (x, y) is (x, x + y).
        return new CurvePoint(ownerCurve, xCoord, xCoord.Add(yCoord), compressed);
    }

    public override JoinResult Twice()
    {
        if (IsPointAtInfinity())
        {
            return this;
        }
        // A point with x = 0 equals its own negative, (0, 0 + y), so doubling it gives the point
        // at infinity.
        if (xCoord.ToBigInteger().SignValue() == 0)
        {
            return ownerCurve.Create();
        }
        // Tangent slope λ = x + y/x, then x3 = λ² + λ + a and y3 = x² + x3·(λ + 1).
        FieldElement lambda = (FieldElement)xCoord.Add(yCoord.Divide(xCoord));
        FieldElement x3 = (FieldElement)lambda.Square().Add(lambda).Add(ownerCurve.First());
        Expression one = ownerCurve.Create(ItemKey.One);
        return new CurvePoint(ownerCurve, x3, xCoord.Square().Add(x3.Multiply(lambda.Add(one))), compressed);
    }
}
