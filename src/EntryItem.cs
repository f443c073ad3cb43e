/// <summary>
/// A type with no fields, methods or behaviour of its own.
/// </summary>
internal sealed class EntryItem
{
}
