using System.Collections.Generic;
using AlriLor.RENSANEX.Common.Data;
using AlriLor.RENSANEX.Crypto;
using AlriLor.RENSANEX.Global;
using Xunit;

namespace AlriLor.Tests
{
    public class RuleTests
    {
        [Fact]
        public void DictionaryIndexerThrowsOnMissingKeyAndDefaultFormDoesNot()
        {
            var od = new ObjectDictionary();
            od["OPCODE"] = "CONNECT";
            Assert.Equal("CONNECT", od["OPCODE"]);
            Assert.Equal("", od["DB", ""]);
            Assert.Throws<KeyNotFoundException>(() => od["DB"]);
        }

        [Fact]
        public void GCryptoIsBlowfishEcbWithItsPaddingRule()
        {
            BlowfishX keyed = GCrypto.M_CRYPTO;
            try
            {
                // keyed as Program keys it, from a Base64 key ("AlriLorTestKey16")
                GCrypto.Initialize("QWxyaUxvclRlc3RLZXkxNg==");
                // expected values from: openssl enc -bf-ecb -nopad -K 416c72694c6f72546573744b65793136
                // on "12345678" (a whole block, no padding) and on "abcde" padded with three bytes 0x05 (its length % 8)
                Assert.Equal("yWuWbZWIpFk=", GCrypto.EncryptString("12345678"));
                Assert.Equal("YZdP1GA8Ef8=", GCrypto.EncryptString("abcde"));
                Assert.Equal("12345678", GCrypto.DecryptString("yWuWbZWIpFk="));
                Assert.Equal("abcde", GCrypto.DecryptString("YZdP1GA8Ef8="));
            }
            finally
            {
                GCrypto.M_CRYPTO = keyed;
            }
        }
    }
}
