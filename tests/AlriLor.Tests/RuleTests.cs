using System;
using System.Collections.Generic;
using AlriLor.RENSANEX.Common.Data;
using AlriLor.RENSANEX.Crypto;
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

        [Theory]
        [InlineData("12345678")]
        [InlineData("비밀번호1")]
        public void BlowfishRoundTripKeepsTextWhateverItsLength(string plain)
        {
            var bf = new BlowfishX();
            bf.SetKey(Convert.ToBase64String(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 }));
            string enc = bf.EncryptString(plain);
            Assert.NotEqual(plain, enc);
            Assert.Equal(0, Convert.FromBase64String(enc).Length % 8);
            Assert.Equal(plain, bf.DecryptString(enc));
        }
    }
}
