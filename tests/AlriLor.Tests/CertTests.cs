/*
 * Tests CertManager against real X.509 files built with BouncyCastle. GetCertInfo is tested on
 * single SignCert.der files, and GetCertList on an NPKI folder tree at the file system root. Every
 * certificate is signed with one shared RSA key pair and differs only in serial, issuer, validity
 * and policy extension. Each test gets a fresh temporary folder from the constructor, and Dispose
 * removes both that folder and /NPKI. Because the class is in the UI collection, xUnit never runs
 * it in parallel with other classes in that collection.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using AlriLor.RENSANEX.Service;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

namespace AlriLor.Tests
{
    /// <summary>Certificates (CertManager, CertInfo): generated SignCert.der files read and scanned.</summary>
    [Collection("UI")]
    public class CertTests : IDisposable
    {
        /// <summary>
        /// As the tests assert, the corporate policy maps to 법인범용, the personal policy to 개인범용 and
        /// the test corporate policy to 법인테스트.
        /// </summary>
        private const string CorporatePolicy = "1.2.410.200005.1.1.5";
        private const string PersonalPolicy = "1.2.410.200004.5.2.1.2";
        private const string TestCorporatePolicy = "1.2.410.200005.1.1.6.8";
        /// <summary>
        /// A single 1024-bit RSA pair, generated when the class is first used and shared by every
        /// certificate the tests write.
        /// </summary>
        private static readonly AsymmetricCipherKeyPair Keys = NewKeys();
        /// <summary>
        /// xUnit creates a new instance for each test, so each test writes into its own GUID-named
        /// folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "cert-" + Guid.NewGuid().ToString("N"));
        // On this machine the NPKI folder of the root mount ("/") is the one GetCertList scans.
        private const string Npki = "/NPKI";

        public CertTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Both deletes are recursive. /NPKI is removed even when the test did not create it,
            // so no certificate is left over for the next scan.
            Directory.Delete(_dir, true);
            if (Directory.Exists(Npki))
                Directory.Delete(Npki, true);
        }

        private static AsymmetricCipherKeyPair NewKeys()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            return generator.GenerateKeyPair();
        }

        /// <summary>Writes a SignCert.der (and an empty SignPri.key) into folder and returns the certificate path.</summary>
        private static string WriteCert(string folder, string policy, long serial, string issuer = "yessign", double daysLeft = 300)
        {
            // NotBefore is 30 days back and NotAfter is daysLeft days ahead. A negative daysLeft
            // therefore gives a certificate that is already expired. A null policy writes a
            // certificate with no extensions at all.
            var gen = new X509V3CertificateGenerator();
            gen.SetSerialNumber(BigInteger.ValueOf(serial));
            gen.SetIssuerDN(new X509Name("CN=" + issuer + ",O=" + issuer + ",C=KR"));
            gen.SetSubjectDN(new X509Name("CN=alrilor" + serial + ",OU=corporation,C=KR"));
            gen.SetNotBefore(DateTime.UtcNow.AddDays(-30));
            gen.SetNotAfter(DateTime.UtcNow.AddDays(daysLeft));
            gen.SetPublicKey(Keys.Public);
            if (policy != null)
                gen.AddExtension(X509Extensions.CertificatePolicies, false, new DerSequence(new PolicyInformation(new DerObjectIdentifier(policy))));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "SignCert.der");
            File.WriteAllBytes(file, gen.Generate(new Asn1SignatureFactory("SHA256WithRSA", Keys.Private)).GetEncoded());
            // The key file is written empty, so only its presence next to the certificate can
            // matter.
            File.WriteAllBytes(Path.Combine(folder, "SignPri.key"), new byte[0]);
            return file;
        }

        private CertInfo Read(string policy, CertType type, double daysLeft = 300)
        {
            // Every call gets a new folder with serial 1234, so several reads in one test never
            // overwrite each other.
            string file = WriteCert(Path.Combine(_dir, Guid.NewGuid().ToString("N")), policy, 1234, "yessign", daysLeft);
            return CertManager.GetCertInfo(file, Path.ChangeExtension(file, ".key"), type);
        }

        [Fact]
        public void SignCertIsReadWithItsIssuerAndDates()
        {
            CertInfo ci = Read(CorporatePolicy, CertType.Corporation);
            Assert.Equal("금융결제원(yessign)", ci.RegOrganizationName);
            Assert.Equal("금융결제원", ci.RegOrganizationName_ori);
            Assert.Equal("법인범용", ci.CertTypeName);
            Assert.Equal(CorporatePolicy, ci.CertPolicy);
            // 1234 is 0x4D2, so SerialNo is the serial in upper-case hexadecimal.
            Assert.Equal("4D2", ci.SerialNo);
            // Both dates are compared as UTC yyyyMMdd strings against the validity window that
            // WriteCert set.
            Assert.Equal(DateTime.UtcNow.AddDays(300).ToString("yyyyMMdd"), ci.ExpDate);
            Assert.Equal(DateTime.UtcNow.AddDays(-30).ToString("yyyyMMdd"), ci.RegDate);
        }

        [Fact]
        public void ExpiredUnknownPolicyWrongTypeAndNoExtensionsAreDropped()
        {
            // The following cases return null: expired by a day, an unknown policy, no extensions,
            // a personal policy under a Corporation filter, and a test corporate policy under
            // Corporation. Personal and All accept the personal policy, and CorporationAll accepts
            // the test corporate one.
            Assert.Null(Read(CorporatePolicy, CertType.Corporation, -1));
            // expired a minute ago: on its expiry date a certificate counts as expired
            Assert.Null(Read(CorporatePolicy, CertType.Corporation, -1 / 1440.0));
            Assert.Null(Read("1.2.3.4", CertType.All));
            Assert.Null(Read(null, CertType.All));
            Assert.Null(Read(PersonalPolicy, CertType.Corporation));
            Assert.Equal("개인범용", Read(PersonalPolicy, CertType.Personal).CertTypeName);
            Assert.Equal("개인범용", Read(PersonalPolicy, CertType.All).CertTypeName);
            Assert.Null(Read(TestCorporatePolicy, CertType.Corporation));
            Assert.Equal("법인테스트", Read(TestCorporatePolicy, CertType.CorporationAll).CertTypeName);
        }

        [Fact]
        public void NpkiFolderScanKeepsValidUniqueCertificates()
        {
            // Expected for Corporation: serial 1 once, although both first and copy carry it, and
            // serial 2. Serial 3 is expired, 4 is personal and 5 is issued by TestCA. The cn=nokey
            // folder holds a copy of serial 2's certificate with no key file. Under
            // CorporationAll, serial 5 joins 1 and 2, which gives the count of 3 below.
            WriteCert(Npki + "/yessign/USER/cn=first", CorporatePolicy, 1);
            WriteCert(Npki + "/yessign/USER/cn=copy", CorporatePolicy, 1);
            WriteCert(Npki + "/yessign/USER/cn=second", CorporatePolicy, 2);
            WriteCert(Npki + "/yessign/USER/cn=expired", CorporatePolicy, 3, "yessign", -5);
            WriteCert(Npki + "/yessign/USER/cn=personal", PersonalPolicy, 4);
            WriteCert(Npki + "/TestCA/USER/cn=tested", CorporatePolicy, 5, "TestCA");
            Directory.CreateDirectory(Npki + "/yessign/USER/cn=nokey");
            File.Copy(Npki + "/yessign/USER/cn=second/SignCert.der", Npki + "/yessign/USER/cn=nokey/SignCert.der");

            // Both drive types scan the same root folder here, so they return the same
            // certificates, each tagged with the drive type that was asked for.
            foreach (DriveType drive in new[] { DriveType.Removable, DriveType.Fixed })
            {
                ArrayList list = CertManager.GetCertList(CertType.Corporation, drive);
                Assert.Equal(new[] { "1", "2" }, list.Cast<CertInfo>().Select(c => c.SerialNo).OrderBy(s => s));
                Assert.All(list.Cast<CertInfo>(), c => Assert.Equal(drive, c.CertDriveType));
            }

            // the "test" organisation is dropped for Corporation only
            Assert.Equal(3, CertManager.GetCertList(CertType.CorporationAll, DriveType.Removable).Count);
            // A drive type with nothing to scan gives null rather than an empty list.
            Assert.Null(CertManager.GetCertList(CertType.All, DriveType.Network));
        }
    }
}
