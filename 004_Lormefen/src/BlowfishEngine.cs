using Org.BouncyCastle.Crypto.Parameters;

namespace Lormefen
{
    /// <summary>
    /// The Blowfish block cipher (ECB, 8-byte blocks) of the client messages, keyed by the raw key
    /// bytes; the cipher itself is BouncyCastle's.
    /// </summary>
    internal class BlowfishEngine
    {
        private readonly Org.BouncyCastle.Crypto.Engines.BlowfishEngine engine = new Org.BouncyCastle.Crypto.Engines.BlowfishEngine();

        public void Init(bool forEncryption, byte[] key)
        {
            engine.Init(forEncryption, new KeyParameter(key));
        }

        public int ProcessBlock(byte[] input, int inOff, byte[] output, int outOff)
        {
            return engine.ProcessBlock(input, inOff, output, outOff);
        }
    }
}
