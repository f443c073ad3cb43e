/// <summary>
/// Abstract curve defined by two field elements, first and second, with factories for points made
/// from coordinates or an encoding, for field elements, and for the point at infinity. Equality
/// compares both elements and hashing XORs their hashes, so subclasses must set both before either
/// is used.
/// </summary>
internal abstract class IRelation
{
    internal Expression first;

    internal Expression second;

    public abstract JoinResult Create(ItemKey x, ItemKey y, bool withCompression);

    public abstract JoinResult Create(byte[] encoded);

    public abstract Expression Create(ItemKey s);

    /// <summary>
    /// The curve's point at infinity.
    /// </summary>
    public abstract JoinResult Create();

    protected IRelation()
    {
    }

    public Expression First()
    {
        return first;
    }

    public Expression Second()
    {
        return second;
    }

    protected bool IsSamePair(IRelation other)
    {
        return first.Equals(other.first) && second.Equals(other.second);
    }

    public override bool Equals(object obj)
    {
        if (obj == this)
        {
            return true;
        }
        IRelation other = obj as IRelation;
        if (other == null)
        {
            return false;
        }
        return IsSamePair(other);
    }

    public override int GetHashCode()
    {
        return first.GetHashCode() ^ second.GetHashCode();
    }
}
