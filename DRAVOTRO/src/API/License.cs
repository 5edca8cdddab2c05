/*
 * Checks whether a license is valid for this machine. TO_CheckLicense decrypts a license string
 * with a key taken from the machine's work-station ID and accepts it only if the decrypted
 * customer and product codes match the expected ones. TO_CheckLicenseExist reads those codes and
 * the serial from an XML file and hands them to TO_CheckLicense. Any exception in either method
 * gives false.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Data.Sql;

namespace DRAVOTRO.API
{
    class License
    {
        PCInfo PcInfo = new PCInfo();
        DESDecrypt DESD = new DESDecrypt();

        /// <summary>
        /// 檢查License是否為可用
        /// </summary>
        public bool TO_CheckLicense(string CustomerCode, string ProductCode, string License)
        {
            try
            {
                bool temp = false;
                string WKID = "";
                string newpassword = "";
                WKID = PcInfo.GetWKID();
                // Colons become 'Z' before the key is cut, so an ID such as "00:1A:2B:3C:4D:5E"
                // becomes "00Z1AZ2BZ3CZ4DZ5E", whose last 10 characters "BZ3CZ4DZ5E" form the key;
                // an ID shorter than 10 characters throws and yields false.
                WKID = WKID.Replace(':', 'Z');
                newpassword = WKID.Substring(WKID.Length - 10, 10);
                string llic = DESD.TO_DESDecrypt(License.Trim(), "ZF0310", newpassword);
                // The plain text must hold at least two '/'-separated fields, customer first and
                // product second; fewer fields throw and are caught as false.
                string[] temp_data = llic.Split('/');
                //客戶代號型號 
                if (CustomerCode == temp_data[0].ToString().Trim() && ProductCode == temp_data[1].ToString().Trim())
                {
                    temp = true;
                }
                else
                {
                    temp = false;
                }
                return (temp);
            }
            catch
            {
                return (false);
            }
        }

        public string getCPName()
        {
            string rs = "";
            rs = System.Environment.MachineName;
            return rs;
        }

        public bool TO_CheckLicenseExist(string XmlLicensePath)
        {
            try
            {
                bool temp = false;
                string con = XmlLicensePath;
                XmlDocument XmlLicense = new XmlDocument();
                // With no resolver, external DTDs or entities the file refers to are not fetched.
                XmlLicense.XmlResolver = null;
                XmlLicense.Load(con);
                // Paths are relative to the root element, so nodes are expected at
                // root/main/ProductCode and so on.
                XmlNode nodeProductCode = XmlLicense.DocumentElement.SelectSingleNode("main/ProductCode");
                XmlNode nodeCompanyCode = XmlLicense.DocumentElement.SelectSingleNode("main/CompanyCode");
                XmlNode nodeMacCode = XmlLicense.DocumentElement.SelectSingleNode("main/MacCode");
                XmlNode nodeXmlSN = XmlLicense.DocumentElement.SelectSingleNode("main/SN");
                if (nodeCompanyCode == null || nodeProductCode == null || nodeMacCode == null || nodeXmlSN == null)
                {
                    temp = false;
                }
                else
                {
                    string CPUNumber = PcInfo.GetCPUNumber();
                    string BIOSNumber = PcInfo.GetBIOSNumber();
                    string test = CPUNumber + BIOSNumber;
                    XmlNode node = XmlLicense.DocumentElement.SelectSingleNode("main/SN");
                    if (node != null)
                    {
                        string StrSN = node.InnerText.ToString().Trim();
                        // The file's CompanyCode is passed as the customer code to match against.
                        temp = TO_CheckLicense(nodeCompanyCode.InnerText.ToString().Trim(), nodeProductCode.InnerText.ToString().Trim(), StrSN);
                    }
                    else
                    {
                        temp = false;
                    }
                }
                return (temp);
            }
            catch
            {
                return (false);
            }
        }
    }
}
