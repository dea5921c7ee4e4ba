using System.Xml;
using Newtonsoft.Json.Linq;
using Simple_Tool.SkUi;

namespace Simple_Tool
{
    /// <summary>
    /// Zamiana danych identyfikacyjnych kasy SK (XML eu:IdentityData) na JSON wysyłany do drukarki.
    /// </summary>
    public static class XmlToJsonConvert
    {
        public enum SkCert3Error
        {
            None,
            DicVerificationFail,
            IcoVerificationFail,
            IcDphVerificationFail,
            PostalCodeVerificationFail,
            CashRegisterCodeVerificationFail
        }

        /// <summary>
        /// Sprawdza DIČ, IČO, IČ DPH (gdy podane), kod pocztowy i kod kasy (SkUi.Verify) i zwraca
        /// dane jako JSON (nazwy elementów bez prefiksu); ten sam JSON trafia do setCommand.
        /// Przy błędzie zwraca pusty tekst, a setCommand zostaje bez zmian.
        /// </summary>
        public static string ConvertSKCert3(XmlNode node, ref string setCommand, out SkCert3Error error)
        {
            string icDph = Value(node, "IcDph");

            if (!Verify.Dic(Value(node, "Dic"))) error = SkCert3Error.DicVerificationFail;
            else if (!Verify.Ico(Value(node, "Ico"))) error = SkCert3Error.IcoVerificationFail;
            else if (icDph != string.Empty && !Verify.IcDph(icDph)) error = SkCert3Error.IcDphVerificationFail;
            else if (!Verify.PostCode(Value(node, "PostalCode"))) error = SkCert3Error.PostalCodeVerificationFail;
            else if (!Verify.CashRegisterCode(Value(node, "CashRegisterCode"))) error = SkCert3Error.CashRegisterCodeVerificationFail;
            else error = SkCert3Error.None;

            if (error != SkCert3Error.None)
                return string.Empty;

            setCommand = ToJson(node).ToString(Newtonsoft.Json.Formatting.None);
            return setCommand;
        }

        // tekst pierwszego elementu o tej nazwie (bez prefiksu) w całym drzewie
        private static string Value(XmlNode node, string localName)
        {
            XmlNode found = node.SelectSingleNode(".//*[local-name()='" + localName + "']");
            return found == null ? string.Empty : found.InnerText.Trim();
        }

        private static JObject ToJson(XmlNode node)
        {
            var obj = new JObject();
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element)
                    continue;
                if (child.SelectSingleNode("*") == null)
                    obj[child.LocalName] = child.InnerText.Trim();
                else
                    obj[child.LocalName] = ToJson(child);
            }
            return obj;
        }
    }
}
