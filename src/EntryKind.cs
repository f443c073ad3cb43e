/// <summary>
/// An enumeration with one member, Default, and ConfigBase.ValueKind returns it.
/// </summary>
internal enum EntryKind
{
    Default
}
