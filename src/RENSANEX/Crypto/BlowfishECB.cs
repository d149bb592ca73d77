/*
 * Encrypts and decrypts with Blowfish in ECB mode, treating each 8-byte block on its own, through
 * two BouncyCastle engines keyed once by Initialize, which must run before either call. Encrypt
 * and Decrypt share Process and differ only in the engine's direction.
 */
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace AlriLor.RENSANEX.Crypto
{
    /// <summary>
    /// Blowfish ECB: 8바이트 블록 단위로 BouncyCastle 의 Blowfish 엔진에 맡긴다.
    /// </summary>
    public class BlowfishECB
    {
        public const int BLOCK_SIZE = 8;

        private readonly BlowfishEngine _encryptor = new BlowfishEngine();
        private readonly BlowfishEngine _decryptor = new BlowfishEngine();

        public void Initialize(byte[] key, int nOfs, int nLen)
        {
            byte[] keyBytes = new byte[nLen];
            // Only the nLen bytes starting at nOfs are used as the key, and the same copy keys
            // both engines.
            System.Array.Copy(key, nOfs, keyBytes, 0, nLen);
            _encryptor.Init(true, new KeyParameter(keyBytes));
            _decryptor.Init(false, new KeyParameter(keyBytes));
        }

        /// <summary>
        /// nCount 중 블록 크기에 맞는 부분만 처리하고 처리한 바이트 수를 돌려준다.
        /// </summary>
        public int Encrypt(byte[] dataIn, int nPosIn, byte[] dataOut, int nPosOut, int nCount)
        {
            return Process(_encryptor, dataIn, nPosIn, dataOut, nPosOut, nCount);
        }

        public int Decrypt(byte[] dataIn, int nPosIn, byte[] dataOut, int nPosOut, int nCount)
        {
            return Process(_decryptor, dataIn, nPosIn, dataOut, nPosOut, nCount);
        }

        private static int Process(BlowfishEngine engine, byte[] dataIn, int nPosIn, byte[] dataOut, int nPosOut, int nCount)
        {
            // Only whole blocks are processed: with nCount 20, two blocks run, 16 is returned, and
            // the last 4 bytes stay untouched for the caller to handle.
            int nBlocks = nCount / BLOCK_SIZE;
            for (int i = 0; i < nBlocks; i++)
                engine.ProcessBlock(dataIn, nPosIn + i * BLOCK_SIZE, dataOut, nPosOut + i * BLOCK_SIZE);
            return nBlocks * BLOCK_SIZE;
        }
    }
}
