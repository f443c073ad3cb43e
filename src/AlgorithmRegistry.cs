using System.Collections.Generic;

/// <summary>
/// The named curves over GF(2^163), with the reduction polynomial z^163 + z^7 + z^6 + z^3 + 1.
/// </summary>
internal static class AlgorithmRegistry
{
    private static readonly Dictionary<AlgorithmIdentifier, AlgorithmDescriptor> curves = new Dictionary<AlgorithmIdentifier, AlgorithmDescriptor>
    {
        // sect163k1 (K-163)
        { new AlgorithmIdentifier("1.3.132.0.1"), Create("1", "1", "02FE13C0537BBC11ACAA07D793DE4E6D5E5C94EEE8", "0289070FB05D38FF58321F2E800536D538CCDAA3D9", "04000000000000000000020108A2E0CC0D99F8A5EF") },
        // sect163r2 (B-163)
        { new AlgorithmIdentifier("1.3.132.0.15"), Create("1", "020A601907B8C953CA1481EB10512F78744A3205FD", "03F0EBA16286A2D57EA0991168D4994637E8343E36", "00D51FBC6C71A0094FA2CDD545B11C5C0C797324F1", "040000000000000000000292FE77E70C12A4234C33") }
    };

    private static AlgorithmDescriptor Create(string a, string b, string x, string y, string order)
    {
        CurveRelation curve = new CurveRelation(163, 3, 6, 7, new ItemKey(a), new ItemKey(b));
        return new AlgorithmDescriptor(curve, curve.Create(new ItemKey(x), new ItemKey(y), false), new ItemKey(order));
    }

    /// <summary>
    /// Returns null for an identifier it does not hold.
    /// </summary>
    public static AlgorithmDescriptor Lookup(AlgorithmIdentifier identifier)
    {
        AlgorithmDescriptor found;
        curves.TryGetValue(identifier, out found);
        return found;
    }
}
