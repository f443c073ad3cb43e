/// <summary>
/// A named curve's parameters: the curve, its base point and the base point's order.
/// </summary>
internal sealed class AlgorithmDescriptor
{
    private readonly IRelation curve;

    private readonly JoinResult basePoint;

    private readonly ItemKey order;

    public AlgorithmDescriptor(IRelation curve, JoinResult basePoint, ItemKey order)
    {
        this.curve = curve;
        this.basePoint = basePoint;
        this.order = order;
    }

    public override bool Equals(object obj)
    {
        AlgorithmDescriptor other = obj as AlgorithmDescriptor;
        return other != null && curve.Equals(other.curve) && basePoint.Equals(other.basePoint) && order.Equals(other.order);
    }

    public override int GetHashCode()
    {
        return curve.GetHashCode() ^ basePoint.GetHashCode() ^ order.GetHashCode();
    }
}
