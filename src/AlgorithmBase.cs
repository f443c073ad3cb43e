/*
 * Base for keyed algorithm objects that pair a validated, upper-cased curve type with an
 * AlgorithmDescriptor. The descriptor either comes straight from the caller or is found with
 * AlgorithmRegistry.Lookup from an AlgorithmIdentifier. Only the second path stores an identifier;
 * the first leaves it null. Equality and hashing combine the descriptor with the key comparison
 * and hash inherited from KeyedBase. The curve type and identifier take no part in them.
 */
using System;
using System.Globalization;

internal abstract class AlgorithmBase : KeyedBase
{
    private readonly string curveType;

    private readonly AlgorithmDescriptor descriptor;

    private readonly AlgorithmIdentifier identifier;

    /// <summary>
    /// Resolves the descriptor from the registry before storing the identifier, so an identifier
    /// the registry does not know throws ArgumentException and no object is built.
    /// </summary>
    protected AlgorithmBase(string curveType, bool isHardCoded, AlgorithmIdentifier encoder) : base(isHardCoded)
    {
        if (curveType == null)
        {
            throw new ArgumentNullException("CurveType");
        }
        if (encoder == null)
        {
            throw new ArgumentNullException("Encoder");
        }
        this.curveType = NormalizeCurveType(curveType);
        descriptor = ResolveDescriptor(encoder);
        identifier = encoder;
    }

    /// <summary>
    /// Takes the descriptor as given, with no registry lookup; the identifier field stays null on
    /// this path.
    /// </summary>
    protected AlgorithmBase(string curveType, bool isHardCoded, AlgorithmDescriptor curveParameters) : base(isHardCoded)
    {
        if (curveType == null)
        {
            throw new ArgumentNullException("curveType");
        }
        if (curveParameters == null)
        {
            throw new ArgumentNullException("curveParameters");
        }
        this.curveType = NormalizeCurveType(curveType);
        descriptor = curveParameters;
    }

    public AlgorithmDescriptor GetDescriptor()
    {
        return descriptor;
    }

    /// <summary>
    /// Both the descriptor and the inherited key check must match; other must not be null, which
    /// Equals ensures before calling this.
    /// </summary>
    protected bool IsSameAlgorithm(AlgorithmBase other)
    {
        return descriptor.Equals(other.descriptor) && IsSameKey(other);
    }

    public override bool Equals(object obj)
    {
        if (obj == this)
        {
            return true;
        }
        AlgorithmBase other = obj as AlgorithmBase;
        if (other == null)
        {
            return false;
        }
        return IsSameAlgorithm(other);
    }

    public override int GetHashCode()
    {
        return descriptor.GetHashCode() ^ base.GetHashCode();
    }

    private static AlgorithmDescriptor ResolveDescriptor(AlgorithmIdentifier encoder)
    {
        if (encoder == null)
        {
            throw new ArgumentNullException("Encoder");
        }
        AlgorithmDescriptor found = AlgorithmRegistry.Lookup(encoder);
        if (found == null)
        {
            throw new ArgumentException("Invalid value for a ValuesType", "Encoder type");
        }
        return found;
    }

    private string NormalizeCurveType(string curveType)
    {
        // Upper-cases with the invariant culture so matching ignores case and the current locale,
        // e.g. "PrimeField" becomes "PRIMEFIELD"; any name outside the five listed throws
        // ArgumentException.
        string text = curveType.ToUpper(CultureInfo.InvariantCulture);
        if (text == null || (text != "PRIMEFIELD" && text != "POLYNOMIALBASIS" && text != "TRINOMIAL" && text != "HEXANOMIAL" && text != "PENTANOMIAL"))
        {
            throw new ArgumentException("Invalid value for CurveType " + curveType, "CurveType");
        }
        return text;
    }
}
