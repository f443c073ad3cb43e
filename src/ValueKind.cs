/// <summary>
/// Tags which value type a ValueBase subclass holds; each subclass's Kind returns its own tag.
/// </summary>
internal enum ValueKind
{
    Byte,
    Short,
    Int,
    UShort,
    Float,
    UInt,
    ULong,
    Long,
    Double,
    Decimal,
    Date,
    IntPtr,
    UIntPtr,
    SByte,
    Unit
}
