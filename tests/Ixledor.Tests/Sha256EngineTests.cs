/*
 * Checks Sha256Engine against the standard SHA-256 test vectors for the empty string, "abc" and
 * the 448-bit message, and checks that HashBlock leaves the engine ready for a new message.
 */
using System;
using System.Text;
using Xunit;

public class Sha256EngineTests
{
    private static string Digest(Sha256Engine engine, string message)
    {
        byte[] input = Encoding.ASCII.GetBytes(message);
        engine.TransformBlock(input, 0, input.Length);
        // HashSize is the digest length in bytes, which sizes the output buffer: 32 for SHA-256,
        // or 64 hex digits.
        byte[] output = new byte[engine.HashSize()];
        engine.HashBlock(output, 0);
        return Convert.ToHexString(output).ToLowerInvariant();
    }

    [Theory]
    [InlineData("", "e3b0c44298fc1c149afbf4c8996fb92427ae41e4649b934ca495991b7852b855")]
    [InlineData("abc", "ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad")]
    [InlineData("abcdbcdecdefdefgefghfghighijhijkijkljklmklmnlmnomnopnopq", "248d6a61d20638b8e5c026930c3e6039a33ce45964ff2167f6ecedd419db06c1")]
    public void GivesTheStandardDigests(string message, string digest)
    {
        Assert.Equal(digest, Digest(new Sha256Engine(), message));
    }

    [Fact]
    public void StartsAnewAfterHashBlock()
    {
        Sha256Engine engine = new Sha256Engine();
        // This digest is thrown away; if HashBlock left any state behind, the "abc" result would
        // differ.
        Digest(engine, "abcdbcdecdefdefgefghfghighijhijkijkljklmklmnlmnomnopnopq");
        Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", Digest(engine, "abc"));
    }
}
