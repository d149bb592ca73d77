/*
 * Holds one process-wide BlowfishX keyed from the configured key and forwards string encryption
 * and decryption to it. Initialize must run first; until then M_CRYPTO is null and both calls
 * throw NullReferenceException.
 */
using AlriLor.RENSANEX.Crypto;

namespace AlriLor.RENSANEX.Global
{
    /// <summary>
    /// 설정의 키로 초기화한 Blowfish 암복호화
    /// </summary>
    static class GCrypto
    {
        public static BlowfishX M_CRYPTO = null;

        public static void Initialize(string szKeyB64)
        {
            M_CRYPTO = new BlowfishX();
            M_CRYPTO.SetKey(szKeyB64);
        }

        public static string EncryptString(string szIn)
        {
            return M_CRYPTO.EncryptString(szIn);
        }

        public static string DecryptString(string szIn)
        {
            return M_CRYPTO.DecryptString(szIn);
        }
    }
}
