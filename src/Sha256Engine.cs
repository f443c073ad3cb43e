/*
 * Computes SHA-256 over data fed to it word by word through the HashTransformBase hooks.
 * AddBlockWord packs four bytes big-endian into W and runs ProcessBlock once 16 words are queued.
 * AppendLength places the 64-bit message length in the last two words of the final block.
 * HashBlock runs the inherited Finish step, writes the eight state words H1–H8 as a 32-byte digest
 * and resets the engine for reuse.
 */
using System;

internal sealed class Sha256Engine : HashTransformBase
{
    private int H1;

    private int H2;

    private int H3;

    private int H4;

    private int H5;

    private int H6;

    private int H7;

    private int H8;

    private int offset;

    private readonly int[] W = new int[64];

    public Sha256Engine()
    {
        Reset();
    }

    /// <summary>
    /// The 64 SHA-256 round constants, one per round, indexed by the same counter t that walks the
    /// schedule W.
    /// </summary>
    internal static readonly int[] roundConstants = new int[]
    {
        1116352408,
        1899447441,
        -1245643825,
        -373957723,
        961987163,
        1508970993,
        -1841331548,
        -1424204075,
        -670586216,
        310598401,
        607225278,
        1426881987,
        1925078388,
        -2132889090,
        -1680079193,
        -1046744716,
        -459576895,
        -272742522,
        264347078,
        604807628,
        770255983,
        1249150122,
        1555081692,
        1996064986,
        -1740746414,
        -1473132947,
        -1341970488,
        -1084653625,
        -958395405,
        -710438585,
        113926993,
        338241895,
        666307205,
        773529912,
        1294757372,
        1396182291,
        1695183700,
        1986661051,
        -2117940946,
        -1838011259,
        -1564481375,
        -1474664885,
        -1035236496,
        -949202525,
        -778901479,
        -694614492,
        -200395387,
        275423344,
        430227734,
        506948616,
        659060556,
        883997877,
        958139571,
        1322822218,
        1537002063,
        1747873779,
        1955562222,
        2024104815,
        -2067236844,
        -1933114872,
        -1866530822,
        -1538233109,
        -1090935817,
        -965641998
    };

    /// <summary>
    /// Choose: each result bit comes from y where x has a 1 and from z where x has a 0.
    /// </summary>
    private static int Ch(int x, int y, int z)
    {
        return (x & y) ^ (~x & z);
    }

    /// <summary>
    /// Writes 32 bytes at outputOffset, so the buffer needs that much room from there; the engine
    /// is reset afterwards, ready for a new message.
    /// </summary>
    public override int HashBlock(byte[] outputBuffer, int outputOffset)
    {
        Finish();
        WriteInt(H1, outputBuffer, outputOffset);
        WriteInt(H2, outputBuffer, outputOffset + 4);
        WriteInt(H3, outputBuffer, outputOffset + 8);
        WriteInt(H4, outputBuffer, outputOffset + 12);
        WriteInt(H5, outputBuffer, outputOffset + 16);
        WriteInt(H6, outputBuffer, outputOffset + 20);
        WriteInt(H7, outputBuffer, outputOffset + 24);
        WriteInt(H8, outputBuffer, outputOffset + 28);
        Reset();
        return 32;
    }

    public override int HashSize()
    {
        return 32;
    }

    /// <summary>
    /// Majority: each result bit is the value held by at least two of the three inputs.
    /// </summary>
    private static int Maj(int x, int y, int z)
    {
        return (x & y) ^ (x & z) ^ (y & z);
    }

    internal override void ProcessBlock()
    {
        // Expands the 16 message words into the 64-word schedule; int addition wraps in the
        // default unchecked context, which gives the arithmetic modulo 2^32 that the hash needs.
        for (int i = 16; i <= 63; i++)
        {
            W[i] = Sigma1(W[i - 2]) + W[i - 7] + Sigma0(W[i - 15]) + W[i - 16];
        }
        int a = H1;
        int b = H2;
        int c = H3;
        int d = H4;
        int e = H5;
        int f = H6;
        int g = H7;
        int h = H8;
        int t = 0;
        // Eight passes of eight rounds make the 64 rounds. Each line rotates which variable plays
        // which role instead of shifting a–h after every round, so after eight rounds the roles
        // are back in their starting places.
        for (int j = 0; j < 8; j++)
        {
            h += Sum1(e) + Ch(e, f, g) + roundConstants[t] + W[t];
            t++;
            d += h;
            h += Sum0(a) + Maj(a, b, c);
            g += Sum1(d) + Ch(d, e, f) + roundConstants[t] + W[t];
            t++;
            c += g;
            g += Sum0(h) + Maj(h, a, b);
            f += Sum1(c) + Ch(c, d, e) + roundConstants[t] + W[t];
            t++;
            b += f;
            f += Sum0(g) + Maj(g, h, a);
            e += Sum1(b) + Ch(b, c, d) + roundConstants[t] + W[t];
            t++;
            a += e;
            e += Sum0(f) + Maj(f, g, h);
            d += Sum1(a) + Ch(a, b, c) + roundConstants[t] + W[t];
            t++;
            h += d;
            d += Sum0(e) + Maj(e, f, g);
            c += Sum1(h) + Ch(h, a, b) + roundConstants[t] + W[t];
            t++;
            g += c;
            c += Sum0(d) + Maj(d, e, f);
            b += Sum1(g) + Ch(g, h, a) + roundConstants[t] + W[t];
            t++;
            f += b;
            b += Sum0(c) + Maj(c, d, e);
            a += Sum1(f) + Ch(f, g, h) + roundConstants[t] + W[t];
            t++;
            e += a;
            a += Sum0(b) + Maj(b, c, d);
        }
        H1 += a;
        H2 += b;
        H3 += c;
        H4 += d;
        H5 += e;
        H6 += f;
        H7 += g;
        H8 += h;
        // Clears only the offset and the first 16 words so the next block starts empty; words
        // 16–63 are fully rewritten by the next expansion.
        offset = 0;
        Array.Clear(W, 0, 16);
    }

    internal override void AppendLength(long len)
    {
        // The length needs words 14 and 15; if the block already holds 15 words, it is processed
        // first and the length goes into a fresh, zeroed block.
        if (offset > 14)
        {
            ProcessBlock();
        }
        // High 32 bits go in word 14 and low 32 bits in word 15, e.g. len 0x100000008 gives 1 and
        // 8.
        W[14] = (int)(len >> 32);
        W[15] = (int)(len & 0xFFFFFFFFL);
    }

    internal override void AddBlockWord(byte[] b, int bOff)
    {
        // Big-endian packing reads four bytes from bOff, e.g. bytes 61 62 63 80 (hex) give the
        // word 0x61626380.
        W[offset++] = ((b[bOff] & 255) << 24 | (b[bOff + 1] & 255) << 16 | (b[bOff + 2] & 255) << 8 | (b[bOff + 3] & 255));
        if (offset == 16)
        {
            ProcessBlock();
        }
    }

    public override void Reset()
    {
        base.Reset();
        // Standard SHA-256 initial hash values, restored so a reset engine starts a new message.
        H1 = 1779033703;
        H2 = -1150833019;
        H3 = 1013904242;
        H4 = -1521486534;
        H5 = 1359893119;
        H6 = -1694144372;
        H7 = 528734635;
        H8 = 1541459225;
        offset = 0;
        for (int i = 0; i != W.Length; i++)
        {
            W[i] = 0;
        }
    }

    private static int Sum0(int x)
    {
        // Each term is a right rotation built from >>> (logical shift) and <<; Sum0 rotates by 2,
        // 13 and 22 bits and XORs the three results.
        return (x >>> 2 | x << 30) ^ (x >>> 13 | x << 19) ^ (x >>> 22 | x << 10);
    }

    private static int Sum1(int x)
    {
        return (x >>> 6 | x << 26) ^ (x >>> 11 | x << 21) ^ (x >>> 25 | x << 7);
    }

    private static int Sigma0(int x)
    {
        // Like the rotations above, except the third term is a plain logical shift right by 3, not
        // a rotation.
        return (x >>> 7 | x << 25) ^ (x >>> 18 | x << 14) ^ x >>> 3;
    }

    private static int Sigma1(int x)
    {
        return (x >>> 17 | x << 15) ^ (x >>> 19 | x << 13) ^ x >>> 10;
    }

    private void WriteInt(int n, byte[] bs, int off)
    {
        // Most significant byte first, e.g. 0x01020304 gives 01 02 03 04.
        bs[off] = (byte)(n >> 24);
        bs[off + 1] = (byte)(n >> 16);
        bs[off + 2] = (byte)(n >> 8);
        bs[off + 3] = (byte)n;
    }
}
