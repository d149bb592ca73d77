/*
 * Encrypts and decrypts strings with a key given as Base64. SetKey loads the key into the shared
 * BlowfishECB instance that both other methods use, so it must be called first. EncryptString
 * converts text with the system default encoding, pads it to whole cipher blocks, encrypts in
 * place and returns Base64; DecryptString reverses these steps and strips the padding. Null or
 * empty input comes back unchanged from both methods.
 */
using System;
using System.Text;

namespace AlriLor.RENSANEX.Crypto
{
    public class BlowfishX
    {
        private BlowfishECB _BF = new BlowfishECB();

        public void SetKey(string szKeyB64)
        {
            byte[] key = Convert.FromBase64String(szKeyB64);
            _BF.Initialize(key, 0, key.Length);
        }

        public string EncryptString(string szIn)
        {
            byte[] vInBytes = null;

            if (String.IsNullOrEmpty(szIn))
                return szIn;

            Int32 dwLen = System.Text.Encoding.Default.GetByteCount(szIn);
            if (dwLen <= 0)
                return string.Empty;

            Int32 dwBF_BlockSize = BlowfishECB.BLOCK_SIZE;
            // Bytes in the last, partial block; 0 means the length is already a block multiple and
            // nothing is padded.
            int remain = dwLen % dwBF_BlockSize;
            Int32 dwFullLen;
            if (remain == 0)
                dwFullLen = dwLen;
            else
                dwFullLen = dwLen + (dwBF_BlockSize - remain);

            vInBytes = new byte[dwFullLen];

            Int32 enLen = System.Text.Encoding.Default.GetBytes(szIn, 0, szIn.Length, vInBytes, 0);

            //Padding 채우기
            for (int i = enLen; i < dwFullLen; i++)
            {
                // Each pad byte holds remain, between 1 and BLOCK_SIZE - 1: with a block size of
                // 8, 13 bytes give remain 5, a full length of 16, and three pad bytes of value 5.
                vInBytes[i] = (byte)remain; // 패딩을 0x00으로 채워주는 것을 살짝 비틀었다
            }

            // Encrypts the whole padded buffer in place, source and destination being the same
            // array.
            _BF.Encrypt(vInBytes, 0, vInBytes, 0, vInBytes.Length);

            return System.Convert.ToBase64String(vInBytes); // Base64 문자열로 인코딩한다
        }

        public string DecryptString(string szIn)
        {
            String szOut;
            byte[] vOutBytes = null;

            if (String.IsNullOrEmpty(szIn))
                return szIn;

            // Base64 문자열을 디코드한다
            vOutBytes = System.Convert.FromBase64String(szIn);

            // Decrypts the decoded buffer in place; output of EncryptString is always a whole
            // number of blocks.
            _BF.Decrypt(vOutBytes, 0, vOutBytes, 0, vOutBytes.Length);
            szOut = System.Text.Encoding.Default.GetString(vOutBytes, 0, vOutBytes.Length);

            // ascii 1~7인 패딩을 제거한다
            for (int i = 1; i < BlowfishECB.BLOCK_SIZE; i++)
            {
                // Trailing characters with codes 1 to BLOCK_SIZE - 1 are trimmed, which covers
                // every pad value EncryptString can write.
                szOut = szOut.TrimEnd((char)i);
            }

            return szOut;
        }
    }
}
