/// <summary>
/// A point of a curve; both coordinates null is the point at infinity.
/// </summary>
internal abstract class JoinResult
{
    /// <summary>
    /// These fields are internal rather than private; CurveTests reads ownerCurve to get that
    /// curve's point at infinity.
    /// </summary>
    internal IRelation ownerCurve;

    internal Expression xCoord;

    internal Expression yCoord;

    internal bool compressed;

    protected JoinResult(IRelation curve, Expression x, Expression y, bool withCompression)
    {
        ownerCurve = curve;
        xCoord = x;
        yCoord = y;
        compressed = withCompression;
    }

    public Expression GetX()
    {
        return xCoord;
    }

    public Expression GetY()
    {
        return yCoord;
    }

    /// <summary>
    /// A point is at infinity only when both coordinates are null. A point with just one null
    /// coordinate does not count.
    /// </summary>
    public bool IsPointAtInfinity()
    {
        return xCoord == null && yCoord == null;
    }

    public abstract JoinResult Add(JoinResult b);

    public abstract JoinResult Negate();

    public abstract JoinResult Twice();

    protected internal abstract bool CompressionBit();

    public override bool Equals(object obj)
    {
        JoinResult other = obj as JoinResult;
        if (other == null)
        {
            return false;
        }
        // Any two points at infinity are equal, even on different curves, and infinity never
        // equals a finite point. This test comes first so that the coordinate Equals calls below
        // never run on null.
        if (IsPointAtInfinity() || other.IsPointAtInfinity())
        {
            return IsPointAtInfinity() && other.IsPointAtInfinity();
        }
        return ownerCurve.Equals(other.ownerCurve) && xCoord.Equals(other.xCoord) && yCoord.Equals(other.yCoord);
    }

    public override int GetHashCode()
    {
        // Agrees with Equals: every point at infinity hashes to 0, and a finite point hashes from
        // its coordinates, which equal points share.
        return IsPointAtInfinity() ? 0 : xCoord.GetHashCode() ^ yCoord.GetHashCode();
    }
}
