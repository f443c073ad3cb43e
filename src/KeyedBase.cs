/// <summary>
/// Holds one flag fixed at construction; IsSameKey compares only that flag, and GetHashCode hashes
/// only that flag.
/// </summary>
internal abstract class KeyedBase
{
    private readonly bool isHardCoded;

    protected KeyedBase(bool isHardCoded)
    {
        this.isHardCoded = isHardCoded;
    }

    protected bool IsSameKey(KeyedBase other)
    {
        return isHardCoded == other.isHardCoded;
    }

    public override int GetHashCode()
    {
        return isHardCoded.GetHashCode();
    }
}
