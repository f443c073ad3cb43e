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
    }
}
