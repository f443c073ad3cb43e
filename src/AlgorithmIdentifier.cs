/// <summary>
/// An object identifier in dotted form, such as "1.3.132.0.1".
/// </summary>
internal sealed class AlgorithmIdentifier
{
    private readonly string id;

    public AlgorithmIdentifier(string id)
    {
        this.id = id;
    }

    public override bool Equals(object obj)
    {
        AlgorithmIdentifier other = obj as AlgorithmIdentifier;
        return other != null && id == other.id;
    }

    public override int GetHashCode()
    {
        return id.GetHashCode();
    }
}
