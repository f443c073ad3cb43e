/// <summary>
/// Passes a curve type, a flag and either an identifier or curve parameters unchanged to
/// AlgorithmBase.
/// </summary>
internal sealed class CurveAlgorithm : AlgorithmBase
{
    public CurveAlgorithm(string curveType, bool isHardCoded, AlgorithmIdentifier encoder) : base(curveType, isHardCoded, encoder)
    {
    }

    public CurveAlgorithm(string curveType, bool isHardCoded, AlgorithmDescriptor curveParameters) : base(curveType, isHardCoded, curveParameters)
    {
    }
}
