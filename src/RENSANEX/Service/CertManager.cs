/*
 * Scans NPKI folders for certificate directories named "cn=*" that hold both SignCert.der and
 * SignPri.key, and returns them as a list of CertInfo. GetCertList first gathers root folders,
 * either under Program Files and LocalLow on the system drive, or on removable and non-system
 * fixed drives. It then walks every matching subdirectory and hands each file pair to GetCertInfo.
 * GetCertInfo reads the certificate through .NET for names, dates and serial, and through
 * BouncyCastle for the certificate-policies extension. A certificate is kept only if it is
 * unexpired and its policy maps to an issuer. Errors are traced instead of thrown, so callers can
 * receive a partial or empty list.
 */
using System;

using System.IO;
using Org.BouncyCastle.Asn1.X509;
using System.Diagnostics;
using System.Collections;
using Microsoft.Win32;
using Org.BouncyCastle.Asn1;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace AlriLor.RENSANEX.Service
{
    public class CertManager
    {
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        static extern int SHGetKnownFolderPath(
            [MarshalAs(UnmanagedType.LPStruct)] Guid rfid,
            uint dwFlags,
            IntPtr hToken,
            out IntPtr pszPath);

        /// <summary>
        /// Returns null only when dType is neither Fixed nor Removable. Any exception during the
        /// scan is traced, and the list collected up to that point is returned.
        /// </summary>
        public static ArrayList GetCertList(CertType certType, DriveType dType)
        {
            ArrayList cList = new ArrayList();
            ArrayList dirList = new ArrayList();

            string szProgUserPath = "";
            string szCertFilePath = "";
            string szPKeyFilePath = "";
            string szSystemDrive = "";
            string szCertDirCopy = "";
            string[] dirs = null;
            CertInfo ci = null;
            DriveInfo[] drives = null;


            try
            {
                // Three fixed candidate roots are tried in order: Program Files, Program Files
                // (x86) and LocalLow, each with "\NPKI" appended. Only roots that exist are added,
                // and this order later decides which copy of a duplicate serial is kept.
                if (dType == DriveType.Fixed)
                {
                        szProgUserPath = GetProgramFilesFolder();
                        szProgUserPath += "\\NPKI";

                        if (Directory.Exists(szProgUserPath))
                        {
                            dirList.Add(szProgUserPath);
                        }

                        szProgUserPath = GetProgramFilesX86Folder();
                        szProgUserPath += "\\NPKI";

                        if (Directory.Exists(szProgUserPath))
                        {
                            dirList.Add(szProgUserPath);
                        }

                        szProgUserPath = GetLocalAppDataLowFolder();
                        szProgUserPath += "\\NPKI";

                        if (Directory.Exists(szProgUserPath))
                        {
                            dirList.Add(szProgUserPath);
                        }
                }
                else if (dType == DriveType.Removable)
                {
                    drives = DriveInfo.GetDrives();

                    // Keeps the first three characters of the Program Files path, e.g. "C:\", as
                    // the system drive root that fixed drives are compared against.
                    szSystemDrive = GetProgramFilesFolder();
                    szSystemDrive = szSystemDrive.Substring(0, 3);

                    foreach (DriveInfo drive in drives)
                    {
                        // A drive whose name contains "A:\" (case-insensitive) is skipped before
                        // its IsReady property is read.
                        if (drive.Name.IndexOf(@"A:\", StringComparison.CurrentCultureIgnoreCase)
                            >= 0)
                        {
                            continue;
                        }

                        // Accepts ready drives that are removable, or fixed but not the system
                        // root. With a system root of "C:\", a fixed "D:\" is scanned and "C:\" is
                        // not; an accepted "E:\" contributes "E:\NPKI".
                        if (drive.IsReady 
                            && (drive.DriveType == DriveType.Removable      // USB 포터블
                            || (drive.DriveType == DriveType.Fixed      // SSD (Solid State Disk)
                            && string.Compare(drive.Name, szSystemDrive, true) != 0))) // C: Drive 제외
                        {
                            szProgUserPath = drive.Name + "NPKI";

                            if (!Directory.Exists(szProgUserPath))
                            {
                                continue;
                            }

                            dirList.Add(szProgUserPath);
                        }
                    }
                }
                else
                {
                    return null;
                }

                foreach(string basePath in dirList)
                {
                    // AllDirectories matches "cn=*" folders at any depth. An inaccessible
                    // subfolder makes GetDirectories throw, which ends the whole scan in the catch
                    // below.
                    dirs = Directory.GetDirectories(basePath, "cn=*", SearchOption.AllDirectories);

                    foreach (string dir in dirs)
                    {
                        szCertFilePath = dir + "\\SignCert.der";
                        szPKeyFilePath = dir + "\\SignPri.key";

                        // Both the certificate and the private-key file must exist, or the
                        // directory is ignored.
                        if (!File.Exists(szCertFilePath))
                        {
                            continue;
                        }

                        if (!File.Exists(szPKeyFilePath))
                        {
                            continue;
                        }

                        ci = GetCertInfo(szCertFilePath, szPKeyFilePath, certType);

                        if(ci == null)
                        {
                            continue;
                        }

                        // The key is opened again for every certificate that parses, and its
                        // CertCopy value decides which directory is recorded.
                        RegistryKey insideBankNew
                            = Registry.CurrentUser.OpenSubKey(@"Software\\PelmeNo\\InsideBankNew", true);

                        if(insideBankNew != null)
                        {
                            string certCopy = insideBankNew.GetValue("CertCopy") as string;

                            // Only the exact string "Y" switches CertDir to the path remapped by
                            // AppDataCertCopy, which only computes a string. A missing key or any
                            // other value keeps the directory where the certificate was found.
                            if (certCopy == "Y")
                            {
                                szCertDirCopy = AppDataCertCopy(basePath, dir);
                                ci.CertDir = szCertDirCopy;
                            }
                            else
                            {
                                ci.CertDir = dir;
                            }
                                
                        }
                        else
                        {
                            ci.CertDir = dir;
                        }

                        ci.CertDriveType = dType;

                        // The duplicate check runs after CertDir is set, and the first certificate
                        // with a given serial wins. Later copies in other roots are dropped even
                        // if their directory differs.
                        if(IsExistCert(cList, ci.SerialNo))
                        {
                            continue;
                        }

                        // For corporation certificates, drops any whose issuer name contains
                        // "test" in any letter case.
                        if(certType == CertType.Corporation &&  ci.RegOrganization.ToLower().IndexOf("test") >= 0)
                        {
                            continue;
                        }


                        cList.Add(ci);
                    }
                }

            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }

            return cList;
        }

        /// <summary>
        /// Only the drive root of the Program Files special folder is kept, so the result is always
        /// "&lt;root&gt;Program Files", e.g. "C:\Program Files". This holds even when the process
        /// sees the x86 folder as Program Files.
        /// </summary>
        private static string GetProgramFilesFolder()
        {
            string szPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

            // The drive root, e.g. "C:\"; empty where the system has no Program Files folder.
            szPath = szPath.Length < 3 ? szPath : szPath.Substring(0, 3);

            return szPath + "Program Files";
        }

        /// <summary>
        /// Builds the path from the same drive root as GetProgramFilesFolder, giving e.g.
        /// "C:\Program Files (x86)".
        /// </summary>
        private static string GetProgramFilesX86Folder()
        {
            string szPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            szPath = szPath.Length < 3 ? szPath : szPath.Substring(0, 3);

            return szPath + "Program Files (x86)";
        }

        /// <summary>
        /// Asks the shell for a known-folder path by GUID. A negative HRESULT becomes an exception,
        /// which is traced, and an empty string is returned. The finally block frees the
        /// shell-allocated buffer, which is safe after success because the string is already copied
        /// out.
        /// </summary>
        private static string GetLocalAppDataLowFolder()
        {
            Guid folderid = new Guid("A520A1A4-1780-4FF6-BD18-167343C5AF16");
            IntPtr pszPath = IntPtr.Zero;

            try
            {
                int result = SHGetKnownFolderPath(folderid, 0, IntPtr.Zero, out pszPath);

                if (result >= 0)
                {
                    return Marshal.PtrToStringAuto(pszPath);
                }
                else
                {
                    throw Marshal.GetExceptionForHR(result);
                }
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                return string.Empty;
            }
            finally
            {
                if (pszPath != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(pszPath);
            }
        }

        /// <summary>
        /// Returns null when the file cannot be parsed, the certificate has expired, it has no
        /// extensions, or no issuer is found for its policy. Callers treat every one of these cases
        /// as "skip this certificate".
        /// </summary>
        public static CertInfo GetCertInfo(string szCertFile, string szPKeyFile, CertType certType)
        {
            System.Security.Cryptography.X509Certificates.X509Certificate2 cert = null;

            try
            {
                cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(szCertFile);

                byte[] certByte = File.ReadAllBytes(szCertFile);

                X509CertificateStructure certStructure
                 = X509CertificateStructure.GetInstance(Asn1Object.FromByteArray(certByte));

                CertInfo ci = new CertInfo();
                ci.CertFilePath = szCertFile;
                ci.CertPivateKeyFilePath = szPKeyFile;
                ci.CertType = certType;
                // Passing false reads the subject name and passing true reads the issuer name. The
                // issuer name is what the "test" filter in GetCertList checks.
                ci.CertName = cert.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.DnsName, false);
                ci.RegOrganization = cert.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.DnsName, true);
                ci.RegDate = cert.NotBefore.ToString("yyyyMMdd");
                ci.ExpDate = cert.NotAfter.ToString("yyyyMMdd");
                // Leading zeros are trimmed so serials compare consistently, e.g. "00A1B2" becomes
                // "A1B2". The later duplicate check relies on this form.
                ci.SerialNo = cert.SerialNumber.TrimStart(new char[] { '0' });

                IssuerInfomation issuerInfo = null;
                // Round-tripping through "yyyyMMdd" drops the time of day, so dt is midnight at
                // the start of the expiry date.
                DateTime dt = DateTime.ParseExact(ci.ExpDate, "yyyyMMdd", null);

                TimeSpan toDate = dt.Subtract(DateTime.Now);

                // Compares the start of the expiry date with the current time. On the expiry date
                // itself the result is negative, so the certificate counts as expired and is dropped.
                if (toDate.TotalDays < 0)
                {
                    // 만료된 인증서는 사용하지 않음
                    return null;
                }

                X509Extensions extensions = certStructure.TbsCertificate.Extensions;

                if (extensions == null)
                    return null;

                // Every extension is decoded, not only the policies extension. A malformed
                // extension throws, and the certificate is rejected through the catch.
                foreach (DerObjectIdentifier oid in extensions.ExtensionOids)
                {
                    X509Extension ext = extensions.GetExtension(oid);

                    Asn1Object obj = Asn1Object.FromByteArray(ext.Value.GetOctets());

                    if (oid.Equals(X509Extensions.CertificatePolicies))
                    {
                        Asn1Sequence sequence = (Asn1Sequence)obj;

                        // Only the first PolicyInformation in the sequence is used to look up the
                        // issuer.
                        PolicyInformation info = PolicyInformation.GetInstance(sequence[0]);

                        issuerInfo = ci.GetIssuerInfo(info.PolicyIdentifier.Id, certType);
                    }
                }

                if (issuerInfo == null)
                    return null;

                // The display name joins the issuer name and its alias, e.g. name "X" and alias
                // "Y" give "X(Y)". The plain name is also stored on its own.
                ci.RegOrganizationName = issuerInfo.공인인증기관명 + "(" + issuerInfo.공인인증기관별칭 + ")";
                ci.RegOrganizationName_ori = issuerInfo.공인인증기관명;
                ci.CertTypeName = issuerInfo.내부형식;
                ci.CertPolicy = issuerInfo.인증정책;
                return ci;
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Linear search with an ordinal, case-sensitive comparison against the trimmed serials
        /// already in the list.
        /// </summary>
        private static bool IsExistCert(ArrayList arCertList, string szSerialNo)
        {
            foreach (CertInfo ci in arCertList)
            {
                if (ci.SerialNo == szSerialNo)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Maps a found directory onto the fixed AppData root by replacing the scan root. For
        /// example, "E:\NPKI\Issuer\USER\cn=x" becomes
        /// "C:\PelmeNo\InsideBankNew\AppData\NPKI\Issuer\USER\cn=x".
        /// </summary>
        private static string AppDataCertCopy(string szCertDir, string dir)
        {
            // 인터넷 설치 버젼 경로
            // 공동인증서가 GetFolderPath -> C:\ProgramData 경로에 고정으로 설치되기 때문에             
            // 경로를 변경하지 못하고 고정하여 저장함.
            string szAppDataPath = @"C:\PelmeNo\InsideBankNew\AppData\NPKI";

            // String.Replace swaps every occurrence of the scan root within dir, not only the
            // leading one.
            return dir.Replace(szCertDir, szAppDataPath);
        }

    }
}
