/*
 * Checks that CreateNonce returns exactly the asked number of bytes in both modes, that two calls
 * give different bytes, and that length 0 gives an empty array.
 */
using Xunit;

public class NonceFactoryTests
{
    [Fact]
    public void CreatesNoncesOfTheAskedLength()
    {
        NonceFactory factory = new NonceFactory();
        byte[] plain = factory.CreateNonce(16, false);
        byte[] secure = factory.CreateNonce(16, true);
        Assert.Equal(16, plain.Length);
        Assert.Equal(16, secure.Length);
        Assert.NotEqual(plain, factory.CreateNonce(16, false));
        Assert.NotEqual(secure, factory.CreateNonce(16, true));
        Assert.Empty(factory.CreateNonce(0, false));
    }
}
