/// <summary>
/// A point of a curve over a binary field.
/// </summary>
internal abstract class CurvePointBase : JoinResult
{
    protected CurvePointBase(IRelation curve, Expression x, Expression y, bool withCompression) : base(curve, x, y, withCompression)
    {
    }
}
