using System.Threading;

internal sealed partial class NonceFactory
{
    public NonceFactory()
    {
    }

    public byte[] CreateNonce(int numBytes, bool secureRandom)
    {
        // Each call uses a fresh GeneratorState, so no state carries over between nonces.
        return new GeneratorState().Generate(numBytes, secureRandom);
    }

    private sealed partial class GeneratorState
    {
        private volatile int counter;

        private volatile bool running;

        public GeneratorState()
        {
        }

        /// <summary>
        /// A worker counts up while the bytes are read from the counter, each time it has moved:
        /// one reading a byte, or the low bits of eight readings a byte when secureRandom is set.
        /// </summary>
        public byte[] Generate(int numBytes, bool secureRandom)
        {
            byte[] result = new byte[numBytes];
            running = true;
            Thread worker = new Thread(() =>
            {
                while (running)
                {
                    counter++;
                }
            });
            worker.IsBackground = true;
            worker.Start();
            int last = counter;
            for (int i = 0; i < numBytes; i++)
            {
                for (int reading = 0; reading < (secureRandom ? 8 : 1); reading++)
                {
                    int now;
                    while ((now = counter) == last)
                    {
                    }
                    last = now;
                    result[i] = (byte)(secureRandom ? result[i] << 1 | now & 1 : now);
                }
            }
            running = false;
            worker.Join();
            return result;
        }
    }
}
