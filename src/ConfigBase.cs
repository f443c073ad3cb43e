/// <summary>
/// A base type whose subclasses report an EntryKind through ValueKind.
/// </summary>
internal abstract class ConfigBase
{
    public abstract EntryKind ValueKind();
}
