/*
 * Checks how CurveAlgorithm compares and which arguments it refuses. An algorithm built from the
 * K-163 identifier must expose the descriptor made from CurveTests' curve, base point and order.
 * Equality follows that descriptor and the flag, whichever constructor supplied them.
 */
using System;
using Xunit;

public class CurveAlgorithmTests
{
    private static readonly AlgorithmIdentifier K163 = new AlgorithmIdentifier("1.3.132.0.1");

    [Fact]
    public void ComparesByDescriptorAndKey()
    {
        CurveAlgorithm algorithm = new CurveAlgorithm("pentanomial", true, K163);
        AlgorithmDescriptor expected = new AlgorithmDescriptor(CurveTests.K163, CurveTests.G, new ItemKey(CurveTests.N));
        Assert.Equal(expected, algorithm.GetDescriptor());
        Assert.Equal(algorithm, new CurveAlgorithm("Pentanomial", true, new AlgorithmIdentifier("1.3.132.0.1")));
        // The curve-type string plays no part in equality: a different valid type with the same
        // descriptor and flag still compares equal.
        Assert.Equal(algorithm, new CurveAlgorithm("TRINOMIAL", true, expected));
        Assert.Equal(algorithm.GetHashCode(), new CurveAlgorithm("pentanomial", true, expected).GetHashCode());
        // These two show that a different curve or a different flag each makes the algorithms
        // unequal.
        Assert.NotEqual(algorithm, new CurveAlgorithm("pentanomial", true, new AlgorithmIdentifier("1.3.132.0.15")));
        Assert.NotEqual(algorithm, new CurveAlgorithm("pentanomial", false, K163));
    }

    [Fact]
    public void RefusesUnknownAndMissingArguments()
    {
        // 1.3.132.0.2 is not in AlgorithmRegistry, so Lookup returns null, and the constructor
        // given that identifier must throw ArgumentException.
        Assert.Null(AlgorithmRegistry.Lookup(new AlgorithmIdentifier("1.3.132.0.2")));
        Assert.Throws<ArgumentException>(() => new CurveAlgorithm("pentanomial", true, new AlgorithmIdentifier("1.3.132.0.2")));
        // An unknown curve-type string must be refused, even though valid strings are ignored by
        // equality.
        Assert.Throws<ArgumentException>(() => new CurveAlgorithm("septanomial", true, K163));
        Assert.Throws<ArgumentNullException>(() => new CurveAlgorithm(null, true, K163));
        Assert.Throws<ArgumentNullException>(() => new CurveAlgorithm("pentanomial", true, (AlgorithmIdentifier)null));
        Assert.Throws<ArgumentNullException>(() => new CurveAlgorithm("pentanomial", true, (AlgorithmDescriptor)null));
    }
}
