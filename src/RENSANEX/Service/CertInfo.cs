/*
 * Holds certificate details and maps a certificate policy OID to its issuing authority through a
 * fixed table. IssuerInfomation holds one authority's policy entry, CertInfo holds a certificate's
 * paths, drive type, names, dates and serial number as public fields, and GetIssuerInfo searches
 * the static _issuers table.
 */
using System.IO;

namespace AlriLor.RENSANEX.Service
{
    /// <summary>
    /// 공인인증기관의 인증서 정책 정보
    /// </summary>
    public class IssuerInfomation
    {
        public string 공인인증기관명;
        public string 공인인증기관별칭;
        public string 내부형식;
        public string 인증정책;
        public CertType CertType;

        /// <summary>
        /// The parameter order differs from the field order: the policy OID comes first, then the
        /// authority name, alias, internal type and certificate type.
        /// </summary>
        public IssuerInfomation(string 인증정책, string 공인인증기관명, string 공인인증기관별칭, string 내부형식, CertType certType)
        {
            this.인증정책 = 인증정책;
            this.공인인증기관명 = 공인인증기관명;
            this.공인인증기관별칭 = 공인인증기관별칭;
            this.내부형식 = 내부형식;
            this.CertType = certType;
        }
    }

    /// <summary>
    /// NPKI 폴더에서 찾은 서명용 인증서 정보
    /// </summary>
    public class CertInfo
    {
        /// <summary>
        /// 공인인증기관별 인증서 정책(OID): 개인, 법인, 법인 테스트
        /// </summary>
        private static readonly IssuerInfomation[] _issuers =
        {
            new IssuerInfomation("1.2.410.200005.1.1.1", "금융결제원", "yessign", "개인범용", CertType.Personal),
            new IssuerInfomation("1.2.410.200005.1.1.4", "금융결제원", "yessign", "개인은행", CertType.Personal),
            new IssuerInfomation("1.2.410.200004.5.1.1.5", "코스콤", "SignKorea", "개인범용", CertType.Personal),
            new IssuerInfomation("1.2.410.200004.5.1.1.9", "코스콤", "SignKorea", "개인증권", CertType.Personal),
            new IssuerInfomation("1.2.410.200004.5.2.1.2", "한국정보인증", "KICA", "개인범용", CertType.Personal),
            new IssuerInfomation("1.2.410.200004.5.2.1.7.1", "한국정보인증", "KICA", "개인은행", CertType.Personal),
            new IssuerInfomation("1.2.410.200004.5.4.1.1", "한국전자인증", "CrossCert", "개인범용", CertType.Personal),
            new IssuerInfomation("1.2.410.200004.5.4.1.101", "한국전자인증", "CrossCert", "개인은행", CertType.Personal),
            new IssuerInfomation("1.2.410.200012.1.1.1", "한국무역정보통신", "TradeSign", "개인범용", CertType.Personal),
            new IssuerInfomation("1.2.410.200012.1.1.101", "한국무역정보통신", "TradeSign", "개인은행", CertType.Personal),
            new IssuerInfomation("1.2.410.200005.1.1.5", "금융결제원", "yessign", "법인범용", CertType.Corporation),
            new IssuerInfomation("1.2.410.200005.1.1.2", "금융결제원", "yessign", "법인은행", CertType.Corporation),
            new IssuerInfomation("1.2.410.200004.5.1.1.7", "코스콤", "SignKorea", "법인범용", CertType.Corporation),
            new IssuerInfomation("1.2.410.200004.5.2.1.1", "한국정보인증", "KICA", "법인범용", CertType.Corporation),
            new IssuerInfomation("1.2.410.200004.5.4.1.2", "한국전자인증", "CrossCert", "법인범용", CertType.Corporation),
            new IssuerInfomation("1.2.410.200012.1.1.3", "한국무역정보통신", "TradeSign", "법인범용", CertType.Corporation),
            new IssuerInfomation("1.2.410.200005.1.1.6.8", "금융결제원", "yessign", "법인테스트", CertType.CorporationTest),
        };

        /// <summary>
        /// These are plain data fields; GetIssuerInfo reads none of them and relies only on
        /// _issuers.
        /// </summary>
        public string CertFilePath;
        public string CertPivateKeyFilePath;
        public string CertDir;
        public DriveType CertDriveType;
        public CertType CertType;
        public string CertName;
        public string CertTypeName;
        public string CertPolicy;
        public string RegOrganization;
        public string RegOrganizationName;
        public string RegOrganizationName_ori;
        public string RegDate;
        public string ExpDate;
        public string SerialNo;

        /// <summary>
        /// 정책 OID의 인증기관 정보. certType 의 비트(개인 1, 법인 2, 법인 테스트 4)에 맞는 것만 돌려주고,
        /// All(0)은 모든 형식을 받는다. 모르는 정책이거나 형식이 다르면 null.
        /// </summary>
        public IssuerInfomation GetIssuerInfo(string policyOid, CertType certType)
        {
            // This is a linear search over 17 entries: 10 personal, 6 corporation and 1
            // corporation test. Each policy string appears once in the table, so when its CertType
            // doesn't match, the loop runs to the end and returns null.
            foreach (IssuerInfomation issuer in _issuers)
            {
                if (issuer.인증정책 != policyOid)
                    continue;
                // With the bit values listed above, any shared bit accepts the entry, so a request
                // for Personal | Corporation matches both kinds; CertType.All skips the test.
                if (certType == CertType.All || (certType & issuer.CertType) != 0)
                    return issuer;
            }
            return null;
        }
    }
}
