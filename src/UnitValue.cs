/// <summary>
/// Holds its number as a double; UIntValue.CopyFrom casts it to ushort.
/// </summary>
internal sealed class UnitValue : ValueBase
{
    private double number;
}
