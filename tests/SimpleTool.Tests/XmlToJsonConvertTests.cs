/*
 * Tests ConvertSKCert3, which turns an eu:IdentityData XML node into a JSON command. A ten-digit
 * DIC gives error None and the same nested JSON in both the return value and the ref command. A
 * five-digit DIC gives DicVerificationFail and leaves both empty.
 */
using System.Xml;
using Simple_Tool;
using Xunit;

namespace SimpleTool.Tests
{
    public class XmlToJsonConvertTests
    {
        /// <summary>
        /// Builds the same node each time, with only the Dic text changed. Nested XML elements
        /// become nested JSON objects in document order.
        /// </summary>
        private static XmlNode Identity(string dic)
        {
            var doc = new XmlDocument();
            doc.LoadXml("<eu:IdentityData xmlns:eu=\"urn:test\"><eu:Dic>" + dic + "</eu:Dic><eu:Ico>12345678</eu:Ico>"
                + "<eu:IcDph>SK1234567890</eu:IcDph><eu:CorporateBodyFullName>Firma</eu:CorporateBodyFullName>"
                + "<eu:PhysicalAddress><eu:Municipality>Bratislava</eu:Municipality><eu:DeliveryAddress><eu:PostalCode>81101</eu:PostalCode></eu:DeliveryAddress></eu:PhysicalAddress>"
                + "<eu:OrganizationUnit><eu:CashRegisterCode>88812345678900001</eu:CashRegisterCode></eu:OrganizationUnit></eu:IdentityData>");
            return doc["eu:IdentityData"];
        }

        [Fact]
        public void ValidCertificate_ConvertsToJsonCommand()
        {
            // Starts empty, so the failing case can show that command was not written.
            string command = string.Empty;
            XmlToJsonConvert.SkCert3Error error;

            string json = XmlToJsonConvert.ConvertSKCert3(Identity("1234567890"), ref command, out error);

            Assert.Equal(XmlToJsonConvert.SkCert3Error.None, error);
            Assert.Equal("{\"Dic\":\"1234567890\",\"Ico\":\"12345678\",\"IcDph\":\"SK1234567890\",\"CorporateBodyFullName\":\"Firma\","
                + "\"PhysicalAddress\":{\"Municipality\":\"Bratislava\",\"DeliveryAddress\":{\"PostalCode\":\"81101\"}},"
                + "\"OrganizationUnit\":{\"CashRegisterCode\":\"88812345678900001\"}}", command);
            Assert.Equal(command, json);
        }

        [Fact]
        public void BadDic_GivesDicVerificationFail()
        {
            string command = string.Empty;
            XmlToJsonConvert.SkCert3Error error;

            string json = XmlToJsonConvert.ConvertSKCert3(Identity("12345"), ref command, out error);

            Assert.Equal(XmlToJsonConvert.SkCert3Error.DicVerificationFail, error);
            Assert.Equal(string.Empty, json);
            Assert.Equal(string.Empty, command);
        }
    }
}
