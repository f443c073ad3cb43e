using System;

/// <summary>
/// Takes a message a byte at a time, hands it to the engine four bytes to a word, and pads it on
/// Finish as SHA-256 does.
/// </summary>
internal abstract class HashTransformBase
{
    private readonly byte[] wordBuffer = new byte[4];

    private int wordOffset;

    private long byteCount;

    public void TransformBlock(byte[] input, int inputOffset, int inputCount)
    {
        for (int i = 0; i < inputCount; i++)
        {
            Update(input[inputOffset + i]);
        }
    }

    private void Update(byte input)
    {
        wordBuffer[wordOffset++] = input;
        if (wordOffset == wordBuffer.Length)
        {
            AddBlockWord(wordBuffer, 0);
            wordOffset = 0;
        }
        byteCount++;
    }

    /// <summary>
    /// Appends a 0x80 byte and zeros up to the next word, then the message length in bits, and
    /// processes the last block.
    /// </summary>
    protected void Finish()
    {
        long bitLength = byteCount << 3;
        Update(128);
        while (wordOffset != 0)
        {
            Update(0);
        }
        AppendLength(bitLength);
        ProcessBlock();
    }

    public virtual void Reset()
    {
        byteCount = 0;
        wordOffset = 0;
        Array.Clear(wordBuffer, 0, wordBuffer.Length);
    }

    public abstract int HashBlock(byte[] outputBuffer, int outputOffset);

    public abstract int HashSize();

    internal abstract void ProcessBlock();

    internal abstract void AppendLength(long len);

    internal abstract void AddBlockWord(byte[] b, int bOff);
}
