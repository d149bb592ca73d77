/*
 * Unit tests that pin down three rules: how ObjectDictionary answers a missing key, how DataHelper
 * counts, groups and checks order over rows holding nulls and apostrophes, and how GCrypto
 * encrypts and decrypts against fixed ciphertexts. Only the crypto test touches shared static
 * state, and it puts that state back when it ends.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AlriLor.RENSANEX.Common.Data;
using AlriLor.RENSANEX.Common.Utility;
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
            // The two-argument indexer returns its second argument for an absent key, while the
            // plain indexer throws KeyNotFoundException.
            Assert.Equal("", od["DB", ""]);
            Assert.Throws<KeyNotFoundException>(() => od["DB"]);
        }

        [Fact]
        public void DataHelperFiltersMatchNullsAndValuesWithApostrophes()
        {
            var dt = new DataTable();
            dt.Columns.Add("NAME", typeof(string));
            dt.Columns.Add("GRP", typeof(int));
            dt.Columns.Add("AMT", typeof(int));
            dt.Rows.Add("O'Brien", 1, 10);
            dt.Rows.Add("O'Brien", null, 20);
            dt.Rows.Add(null, null, 5);

            // A null NAME forms its own group and prints as an empty string, so the null row gives
            // "|1" and the two apostrophe rows give 2; the null group comes first.
            var counts = DataHelper.DataTable_SelectDistinctCount(dt, "NAME", "@COUNT");
            Assert.Equal(new[] { "|1", "O'Brien|2" }, counts.Rows.Cast<DataRow>().Select(r => r["NAME"] + "|" + r["@COUNT"]));

            // O'Brien repeats: in table order its first AMT is 10, sorted by AMT DESC it is 20
            Assert.False(DataHelper.DataTable_IsAscending(dt, "NAME", "AMT DESC", new ArrayList { "AMT" }));
            Assert.True(DataHelper.DataTable_IsAscending(dt, "NAME", "AMT", new ArrayList { "AMT" }));

            // Grouping by GRP: the first row alone gives 10, and the two null-GRP rows sum to 20 +
            // 5 = 25. By NAME the result is 10 + 20 = 30, and the null name gives 5. Both follow
            // table order.
            var sums = DataHelper.DataTableGroupBySum(dt, new[] { "GRP" }, new[] { "AMT" });
            Assert.Equal(new[] { "1|10", "|25" }, sums.Rows.Cast<DataRow>().Select(r => r["GRP"] + "|" + r["AMT"]));
            sums = DataHelper.DataTableGroupBySum(dt, new[] { "NAME" }, new[] { "AMT" });
            Assert.Equal(new[] { "O'Brien|30", "|5" }, sums.Rows.Cast<DataRow>().Select(r => r["NAME"] + "|" + r["AMT"]));
        }

        [Fact]
        public void GCryptoIsBlowfishEcbWithItsPaddingRule()
        {
            // GCrypto.M_CRYPTO is static, so it is saved here and restored in finally, leaving
            // other tests with whatever key they had set.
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
