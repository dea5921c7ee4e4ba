/*
 * Loads, creates and updates the XML settings file under configPath, and runs the sequence that
 * connects to the printer and reads its details. LoadFromConfigFile creates a default file when
 * none exists, copies the serial, Ethernet and general values into the form's fields, restores
 * window positions, and only then calls initProtocol. The settings button edits the same fields
 * through a modal dialog, records the log window's state, saves the settings and calls
 * initProtocol again. Connecting runs on a worker thread kept in _watek; ConnectToPrinter sends
 * one query after another and stops at the first "ERROR" reply. All control updates made from that
 * thread go through Invoke.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Telviro;

namespace Simple_Tool
{
    public partial class GlowneOkno : System.Windows.Forms.Form
    {
        #region Metody
        /// <summary>
        /// Reads config.xml into fields. Port, Speed, DataBits, StopBits, Parity, TCP_PORT,
        /// UDP_PORT, CODE_PAGE, Hash, CONNECTION and Language must exist: a missing one makes
        /// SelectSingleNode return null, and the resulting exception goes to the catch, so
        /// initProtocol is skipped. The other GLOBAL elements are optional and are left alone when
        /// absent.
        /// </summary>
        public void LoadFromConfigFile()
        {
            // This runs before the try, so an error while creating the default file is not caught
            // by this method. The defaults it writes include the current window positions.
            if(!File.Exists(configPath + "config.xml")) { CreateConfigFile(); }

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(configPath + "config.xml");

                XmlNodeList Seria = xmlDocument.SelectNodes("/CONFIG/SERIAL");

                // Each SERIAL section overwrites the same fields, so the last section wins. With
                // no section, the fields keep their earlier values.
                foreach (XmlNode sNode in Seria)
                {
                    port = sNode.SelectSingleNode("Port").InnerText;
                    speed = sNode.SelectSingleNode("Speed").InnerText;
                    data_bits = sNode.SelectSingleNode("DataBits").InnerText;
                    stop_bits = sNode.SelectSingleNode("StopBits").InnerText;
                    parity = sNode.SelectSingleNode("Parity").InnerText;
                }

                XmlNodeList Eth = xmlDocument.SelectNodes("/CONFIG/ETHERNET");

                foreach (XmlNode eNode in Eth)
                {
                    TCP_Port = eNode.SelectSingleNode("TCP_PORT").InnerText;
                    UDP_Port = eNode.SelectSingleNode("UDP_PORT").InnerText;
                }

                XmlNodeList Global = xmlDocument.SelectNodes("/CONFIG/GLOBAL");

                foreach (XmlNode gNode in Global)
                {
                    Code_Page = gNode.SelectSingleNode("CODE_PAGE").InnerText;

                    // TryParse also sets its out value to 0 on failure, so a non-numeric Hash
                    // loads as 0. That is the same value CreateConfigFile writes.
                    _passHash = 0;
                    Int32.TryParse(gNode.SelectSingleNode("Hash").InnerText, out _passHash);

                    _poprzedniePołączenie = gNode.SelectSingleNode("CONNECTION").InnerText;

                    _langID = gNode.SelectSingleNode("Language").InnerText;

                    // The indexer returns the first child element with that name, or null. This is
                    // why the optional elements can be skipped without an exception.
                    XmlNode xmlNode = gNode["Location"];
                    if(xmlNode != null)
                    {
                        string wartosc = xmlNode.InnerText;
                        // The text must have the form "x;y". Contains(';') guarantees that Split
                        // gives at least two parts, and any extra parts are ignored, so "1;2;3"
                        // uses 1 and 2.
                        if(wartosc.Contains(';'))
                        {
                            int x = 0, y = 0;
                            if(Int32.TryParse(wartosc.Split(';')[0], out x))
                            {
                                // The value is accepted only when both parts parse, 0 < |x| < the
                                // virtual screen width and 0 < |y| < its height. Example: "120;80"
                                // on a 1920x1080 virtual screen is applied. "0;80" is rejected and
                                // the window keeps its default placement.
                                if(Int32.TryParse(wartosc.Split(';')[1], out y) && Math.Abs(x) > 0)
                                {
                                    if(Math.Abs(x) < Math.Abs(SystemInformation.VirtualScreen.Width) && Math.Abs(y) > 0)
                                    {
                                        if(Math.Abs(y) < Math.Abs(SystemInformation.VirtualScreen.Height))
                                        {
                                            Location = new Point(x, y);
                                            // Manual is needed so that Windows Forms uses the
                                            // Location just set instead of choosing its own start
                                            // position.
                                            StartPosition = FormStartPosition.Manual;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The same "x;y" rules are applied to the log window _Log.
                    XmlNode LogLocNode = gNode["LogLocation"];
                    if(LogLocNode != null)
                    {
                        string wartosc = LogLocNode.InnerText;
                        if(wartosc.Contains(';'))
                        {
                            int x = 0, y = 0;
                            if(Int32.TryParse(wartosc.Split(';')[0], out x))
                            {
                                if(Int32.TryParse(wartosc.Split(';')[1], out y) && Math.Abs(x) > 0)
                                {
                                    if(Math.Abs(x) < Math.Abs(SystemInformation.VirtualScreen.Width) && Math.Abs(y) > 0)
                                    {
                                        if(Math.Abs(y) < Math.Abs(SystemInformation.VirtualScreen.Height))
                                        {
                                            _Log.Location = new Point(x, y);
                                            _Log.StartPosition = FormStartPosition.Manual;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    XmlNode LogSzNode = gNode["LogSize"];
                    if(LogSzNode != null)
                    {
                        string wartosc = LogSzNode.InnerText;
                        if(wartosc.Contains(';'))
                        {
                            int x = 0, y = 0;
                            if(Int32.TryParse(wartosc.Split(';')[0], out x))
                            {
                                // A size is accepted only when the width is at least 410 and the
                                // height at least 230, with no upper bound. Example: "400;300" is
                                // ignored and "410;230" is applied.
                                if(Int32.TryParse(wartosc.Split(';')[1], out y) && x > 0 && x >= 410 && y > 0 && y >= 230)
                                {
                                    _Log.Size = new Size(x, y);
                                }
                            }
                        }
                    }

                    // These flags can only be switched off here: any text other than "1" clears
                    // them. A missing element leaves the current value unchanged.
                    XmlNode xmlNode2 = gNode["LogVisible"];
                    if(xmlNode2 != null && xmlNode2.InnerText != "1")
                    {
                        _ConfigLogVisibility = false;
                    }

                    xmlNode2 = gNode["LogAscii"];
                    if(xmlNode2 != null && xmlNode2.InnerText != "1")
                    {
                       _ConfigLogAscii = false;
                    }

                    xmlNode2 = gNode["Splash"];
                    if(xmlNode2 != null)
                    {
                        _splashSetting = xmlNode2.InnerText;
                    }

                    // Country is copied into Protocol.IsSK through daneDrukarki.IsSK.
                    // ConnectToPrinter keeps the same pairing when the printer reports its
                    // country.
                    if(gNode["Country"] != null)
                    {
                        daneDrukarki.Country = gNode["Country"].InnerText;
                        Protocol.IsSK = daneDrukarki.IsSK;
                    }

                    // The flag is stored inverted: "1" means singleConnection is false, and any
                    // other text, such as "0", means true. SaveToConfigFile writes it back with
                    // the same inversion, so a load followed by a save does not change it.
                    xmlNode2 = gNode["KeepConnection"];
                    if(xmlNode2 != null)
                    {
                        if(xmlNode2.InnerText != "1")
                        {
                            singleConnection = true;
                        }
                        else
                        {
                            singleConnection = false;
                        }
                    }

                    // "1" means true and any other text means false. A missing element leaves the
                    // field unchanged.
                    xmlNode2 = gNode["ServiceSale"];
                    if(xmlNode2 != null)
                    {
                        if(xmlNode2.InnerText != "1")
                        {
                            serviceSale = false;
                        }
                        else
                        {
                            serviceSale = true;
                        }
                    }
                }

                // initProtocol is reached only after the whole file has been read without an
                // exception.
                initProtocol();
            }
            catch(Exception ex)
            {
                // Concatenating ex uses its ToString, so the message includes the exception type
                // and stack trace.
                UIThreadMsg("Błąd podczas ładowania pliku config.xml !\r\n Błąd: " + ex);
            }
        }
        /// <summary>
        /// Writes &lt;name&gt;value&lt;/name&gt;. The writer must already be inside an open parent
        /// element.
        /// </summary>
        private void ConfigAddElement(string name, string value, XmlTextWriter writer)
        {
            writer.WriteStartElement(name);
            writer.WriteString(value);
            writer.WriteEndElement();
        }
        /// <summary>
        /// Overwrites config.xml with defaults using System.Text.Encoding.Default. There is no try
        /// here, so errors go to the caller. LogAscii is not written; LoadFromConfigFile then
        /// leaves that flag as it is, and SaveToConfigFile adds the element later.
        /// </summary>
        public void CreateConfigFile()
        {
            XmlTextWriter xmlTextWriter = new XmlTextWriter(configPath + "config.xml", System.Text.Encoding.Default);

            // The argument true writes standalone="yes" in the XML declaration.
            xmlTextWriter.WriteStartDocument(true);
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.WriteStartElement("CONFIG");

            xmlTextWriter.WriteStartElement("SERIAL");
            ConfigAddElement("Port", "COM1", xmlTextWriter);
            ConfigAddElement("Speed", "115200", xmlTextWriter);
            ConfigAddElement("DataBits", "8", xmlTextWriter);
            ConfigAddElement("StopBits", "Two", xmlTextWriter);
            ConfigAddElement("Parity", "None", xmlTextWriter);
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteStartElement("ETHERNET");
            ConfigAddElement("UDP_PORT", "6000", xmlTextWriter);
            ConfigAddElement("TCP_PORT", "6090", xmlTextWriter);
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteStartElement("GLOBAL");
            ConfigAddElement("Language", "PL", xmlTextWriter);
            ConfigAddElement("Country", "PL", xmlTextWriter);
            ConfigAddElement("CONNECTION", "RS", xmlTextWriter);
            ConfigAddElement("CODE_PAGE", "CP852", xmlTextWriter);
            // Appending the ';' char to a string gives the "X;Y" text that LoadFromConfigFile
            // parses. Example: a window at (120, 80) is stored as "120;80".
            ConfigAddElement("Location", this.Location.X.ToString() + ';' + this.Location.Y.ToString(), xmlTextWriter);
            ConfigAddElement("LogLocation", this._Log.Location.X.ToString() + ';' + this._Log.Location.Y.ToString(), xmlTextWriter);
            ConfigAddElement("LogSize", this._Log.Size.Width.ToString() + ';' + this._Log.Size.Height.ToString(), xmlTextWriter);
            ConfigAddElement("LogVisible", "1", xmlTextWriter);
            ConfigAddElement("Hash", "0", xmlTextWriter);
            ConfigAddElement("Splash", "1", xmlTextWriter);
            // "0" loads as singleConnection = true, following the inverted rule in
            // LoadFromConfigFile.
            ConfigAddElement("KeepConnection", "0", xmlTextWriter);
            ConfigAddElement("ServiceSale", "0", xmlTextWriter);
            xmlTextWriter.WriteEndElement();

            // Closes CONFIG. Close then flushes the writer and releases the file, so it can be
            // loaded right after.
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndDocument();
            xmlTextWriter.Close();
        }
        /// <summary>
        /// Copies the arguments into the underscore fields, loads the existing config.xml,
        /// overwrites the required nodes, then updates or appends each optional GLOBAL element. The
        /// file must exist with all required nodes; otherwise the catch shows a message. Because
        /// Save comes last, a failure leaves the file unchanged. wNumberOfLines, wcharsPerLine and
        /// wtextFormat are only stored in fields and are not written to the XML here.
        /// </summary>
        public void SaveToConfigFile(string wPort, string wSpeed, string wDataBits, string wStopBits,
                         string wParity, string wUDP_Port, string wTCP_Port, string wCoda_Page, string wNumberOfLines, string wcharsPerLine, string wtextFormat)
        {

            try
            {
                _port = wPort;
                _speed = wSpeed;
                _data_bits = wDataBits;
                _stop_bits = wStopBits;
                _parity = wParity;
                _TCP_Port = wTCP_Port;
                _UDP_Port = wUDP_Port;
                _code_page = wCoda_Page;
                _numberOfLines = wNumberOfLines;
                _charsPerLine = wcharsPerLine;
                _textFormat = wtextFormat;


                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(configPath + "config.xml");

                XmlNodeList Seria = xmlDocument.SelectNodes("/CONFIG/SERIAL");

                foreach (XmlNode sNode in Seria)
                {
                    XmlNode port = sNode.SelectSingleNode("Port");
                    XmlNode speed = sNode.SelectSingleNode("Speed");
                    XmlNode data_bits = sNode.SelectSingleNode("DataBits");
                    XmlNode stop_bits = sNode.SelectSingleNode("StopBits");
                    XmlNode parity = sNode.SelectSingleNode("Parity");

                    // If any of these nodes is missing, its variable is null and this assignment
                    // throws. The catch then skips the save.
                    port.InnerText = _port;
                    speed.InnerText = _speed;
                    data_bits.InnerText = _data_bits;
                    stop_bits.InnerText = _stop_bits;
                    parity.InnerText = _parity;
                }

                XmlNodeList Eth = xmlDocument.SelectNodes("/CONFIG/ETHERNET");

                foreach (XmlNode sNode in Eth)
                {

                    XmlNode UDP_P = sNode.SelectSingleNode("UDP_PORT");
                    XmlNode TCP_P = sNode.SelectSingleNode("TCP_PORT");


                    UDP_P.InnerText = _UDP_Port;
                    TCP_P.InnerText = _TCP_Port;

                }



                XmlNodeList Global = xmlDocument.SelectNodes("/CONFIG/GLOBAL");

                foreach (XmlNode cNode in Global)
                {
                    XmlNode codePageNode = cNode.SelectSingleNode("CODE_PAGE");
                    XmlNode Hash = cNode.SelectSingleNode("Hash");
                    XmlNode Connection = cNode.SelectSingleNode("CONNECTION");
                    XmlNode Language = cNode.SelectSingleNode("Language");

                    codePageNode.InnerText = _code_page;
                    // Hash, CONNECTION and Language come from fields filled elsewhere, not from
                    // this method's parameters.
                    Hash.InnerText = _passHash.ToString();
                    Connection.InnerText = _poprzedniePołączenie;
                    Language.InnerText = _langID;

                    //zapisywanie ostatniej pozycji okna-tool
                    XmlNode p = cNode["Location"];
                    // Update or append: an existing element is changed in place, and a missing one
                    // is created at the end of GLOBAL. Every optional setting below follows this
                    // pattern, so older files gain the elements they lack.
                    if(p != null)
                    {
                        p.InnerText = Location.X.ToString() + ';' + Location.Y.ToString();
                    }
                    else
                    {
                        XmlElement xmlElement = xmlDocument.CreateElement("Location");
                        xmlElement.InnerText = Location.X.ToString() + ';' + Location.Y.ToString();
                        cNode.AppendChild(xmlElement);
                    }

                    //zapisywanie ostatniej pozycji okna-log
                    XmlNode p2 = cNode["LogLocation"];
                    if(p2 != null)
                    {
                        p2.InnerText = _Log.Location.X.ToString() + ';' + _Log.Location.Y.ToString();
                    }
                    else
                    {
                        XmlElement xmlElement = xmlDocument.CreateElement("LogLocation");
                        xmlElement.InnerText = _Log.Location.X.ToString() + ';' + _Log.Location.Y.ToString();
                        cNode.AppendChild(xmlElement);
                    }

                    //zapisywanie ostatniego rozmiaru okna-log
                    XmlNode p3 = cNode["LogSize"];
                    if(p3 != null)
                    {
                        p3.InnerText = _Log.Size.Width.ToString() + ';' + _Log.Size.Height.ToString();
                    }
                    else
                    {
                        XmlElement xmlElement = xmlDocument.CreateElement("LogSize");
                        xmlElement.InnerText = _Log.Size.Width.ToString() + ';' + _Log.Size.Height.ToString();
                        cNode.AppendChild(xmlElement);
                    }

                    //zapisywanie widoczności okna-log
                    XmlNode p4 = cNode["LogVisible"];
                    if(p4 != null)
                    {
                        // Flags are written as "1" or "0", which matches the load rule that any
                        // text other than "1" means off.
                        p4.InnerText = _ConfigLogVisibility ? "1" : "0";
                    }
                    else
                    {
                        XmlElement xmlElement = xmlDocument.CreateElement("LogVisible");
                        xmlElement.InnerText = _ConfigLogVisibility ? "1" : "0";
                        cNode.AppendChild(xmlElement);
                    }

                    //zapisywanie trybu ASCII okna-log
                    XmlNode logAscii = cNode["LogAscii"];
                    if(logAscii != null)
                    {
                        logAscii.InnerText = _ConfigLogAscii ? "1" : "0";
                    }
                    else
                    {
                        XmlElement xmlElement = xmlDocument.CreateElement("LogAscii");
                        xmlElement.InnerText = _Log.AsciiMode ? "1" : "0";
                        cNode.AppendChild(xmlElement);
                    }

                    XmlNode splash = cNode["Splash"];
                    if(splash != null)
                    {
                        splash.InnerText = _splashSetting;
                    }
                    else
                    {
                        XmlElement element = xmlDocument.CreateElement("Splash");
                        element.InnerText = _splashSetting;
                        cNode.AppendChild(element);
                    }

                    XmlNode countryNode = cNode["Country"];
                    if(countryNode != null)
                    {
                        countryNode.InnerText = daneDrukarki.Country;
                    }
                    else
                    {
                        XmlElement xmlElement = xmlDocument.CreateElement("Country");
                        xmlElement.InnerText = daneDrukarki.Country;
                        cNode.AppendChild(xmlElement);
                    }

                    XmlNode keepConnectionNode = cNode["KeepConnection"];
                    if(keepConnectionNode != null)
                    {
                        // Written with the same inversion that LoadFromConfigFile reads, so
                        // singleConnection = true is stored as "0".
                        keepConnectionNode.InnerText = singleConnection ? "0" : "1";
                    }
                    else
                    {
                        XmlElement xmlElement = xmlDocument.CreateElement("KeepConnection");
                        xmlElement.InnerText = singleConnection ? "0" : "1";
                        cNode.AppendChild(xmlElement);
                    }

                    XmlNode serviceSale = cNode["ServiceSale"];
                    if(serviceSale != null)
                    {
                        serviceSale.InnerText = this.serviceSale ? "1" : "0";
                    }
                    else
                    {
                        XmlElement xmlElement = xmlDocument.CreateElement("ServiceSale");
                        xmlElement.InnerText = this.serviceSale ? "1" : "0";
                        cNode.AppendChild(xmlElement);
                    }
                }

                // The whole document is written back in one save, after every node has been
                // updated.
                xmlDocument.Save(configPath + "config.xml");

            }
            catch (Exception ex)
            {
                // The message is built from localized strings, with the exception text at the end.
                UIThreadMsg(lang.getValue(1, 28) + " config.xml !\r\n " + lang.getValue(1, 18) + ex);
            }

        }

        /// <summary>
        /// Fills an oknoConfig dialog with localized labels and the current settings, then shows it
        /// modally. Any result other than OK returns with nothing changed. On OK it copies the
        /// values back into the fields and combo boxes, records the log window's state, saves, and
        /// calls initProtocol so the protocol uses the new values.
        /// </summary>
        private void btnSaveConfig_Click(object sender, EventArgs e)
        {
            oknoConfig glowneConf = new oknoConfig(OK, Anuluj);
            glowneConf.NazwaOkna = lang.getValue(1, 46);
            glowneConf.LabCom = lang.getValue(1, 47);
            glowneConf.LabSpeed = lang.getValue(1, 48);
            glowneConf.LabDataBits = lang.getValue(1, 49);
            glowneConf.LabStopBits = lang.getValue(1, 50);
            glowneConf.LabParity = lang.getValue(1, 51);
            glowneConf.LabUdp = lang.getValue(1, 52);
            glowneConf.LabTcp = lang.getValue(1, 53);
            glowneConf.Ogolne = lang.getValue(1, 54);
            glowneConf.LabSplash = lang.getValue(1, 55);
            glowneConf.LabKeepConnection = lang.getValue(1, 62);

            // The dialog offers the COM ports reported by Protocol and the same speed list as
            // cboRsSpeed on the main form.
            glowneConf.SetCom(Protocol.GetAvailableComPorts());

            glowneConf.SetSpeed(cboRsSpeed.Items);
            glowneConf.RsCom = port;
            glowneConf.RsSpeed = speed;
            glowneConf.RsDataBits = data_bits;
            glowneConf.RsStopBits = stop_bits;
            glowneConf.RsParity = parity;

            glowneConf.EthUdp = UDP_Port;
            glowneConf.EthTcp = TCP_Port;

            if(_splashSetting == "1")
            {
                glowneConf.OgolneSplash = true;
            }
            else
            {
                glowneConf.OgolneSplash = false;
            }

            // The dialog's keep-connection option is the inverse of singleConnection, the same
            // inversion used in the file.
            if(singleConnection)
            {
                glowneConf.OgolneKeepConnection = false;
            }
            else
            {
                glowneConf.OgolneKeepConnection = true;
            }

            if(glowneConf.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            port = glowneConf.RsCom;
            cboRsCom.Text = port;

            speed = glowneConf.RsSpeed;
            cboRsSpeed.Text = speed;

            data_bits = glowneConf.RsDataBits;
            stop_bits = glowneConf.RsStopBits;
            parity = glowneConf.RsParity;

            UDP_Port = glowneConf.EthUdp;
            TCP_Port = glowneConf.EthTcp;

            if(glowneConf.OgolneSplash)
            {
                _splashSetting = "1";
            }
            else
            {
                _splashSetting = "0";
            }

            if(glowneConf.OgolneKeepConnection)
            {
                singleConnection = false;
            }
            else
            {
                singleConnection = true;
            }

            // The log window's visibility and ASCII mode are captured at this moment, so the file
            // stores their current state.
            _ConfigLogVisibility = _Log.Visible;
            _ConfigLogAscii = _Log.AsciiMode;

            Zapisz_do_Config();


            // initProtocol runs after saving so the new serial and network settings take effect.
            initProtocol();
        }

        /// <summary>
        /// Changing the speed takes effect in Protocol.SerialConfig at once but is not written to
        /// the file until the settings are saved.
        /// </summary>
        private void cboRsSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            speed = cboRsSpeed.Text;
            Protocol.SerialConfig.BaudRate = speed;
        }

        /// <summary>
        /// Runs on the worker thread started by the connect and detect handlers. It replaces
        /// daneDrukarki with a fresh PrinterData and shows the wait indicator. The do/while(false)
        /// acts as a block that any break leaves early. Each step builds a request with CmdBuilder,
        /// reads the reply with Odczytaj_zDF(), and stops on the literal "ERROR". The tabs are
        /// enabled only when nowy_sprzet ends up true.
        /// </summary>
        private void ConnectToPrinter()
        {
            daneDrukarki = new PrinterData();

            string odp = string.Empty;
            bool nowy_sprzet = false;

            // autoCzekaj is set back to true before StopCzekaj in both final branches.
            autoCzekaj = false;
            StartCzekaj(false);

            do
            {
                // If the connection cannot be opened, the block is left with nowy_sprzet false, so
                // only the wait indicator is stopped.
                if(!OpenConnection()) { break; }

                CmdBuilder.New();
                CmdBuilder.ESC();
                CmdBuilder.Parameter("+v");

                odp = Odczytaj_zDF();
                if(odp == "ERROR") { break; }

                // The reply is expected to be "id;country". Example: "A1;PL" gives PrinterID "A1"
                // and Country "PL". A reply without ';' makes index [1] throw, and the catch
                // leaves the block.
                try
                {
                    daneDrukarki.PrinterID = odp.Split(';')[0];
                    daneDrukarki.Country = odp.Split(';')[1];
                    Protocol.IsSK = daneDrukarki.IsSK;
                }
                catch
                {
                    break;
                }

                CmdBuilder.ConfigRead("protocol.fp210.model", true);
                odp = Odczytaj_zDF();
                if(odp == "ERROR") { break; }

                daneDrukarki.ModelDrukarki = odp;

                CmdBuilder.BasicCommand("LP");
                odp = Odczytaj_zDF();
                if(odp == "ERROR") { break; }

                // Only the first line of the trimmed reply is kept. Example: "X1\nX2" gives "X1".
                daneDrukarki.NumerUnikatowy = odp.Trim().Split('\n')[0];

                CmdBuilder.ConfigRead("code_page", true);
                odp = Odczytaj_zDF();
                if(odp == "ERROR") { break; }

                // Invoke is needed because this runs off the UI thread. Invoke waits for the
                // delegate to finish, so odp cannot change while it runs. "16" selects index 0,
                // "19" index 1, "18" index 2, and any other reply selects 0.
                cboCodePage.Invoke((MethodInvoker)(() =>
                {
                    switch(odp)
                    {
                        case "16":
                            cboCodePage.SelectedIndex = 0;
                            break;
                        case "19":
                            cboCodePage.SelectedIndex = 1;
                            break;
                        case "18":
                            cboCodePage.SelectedIndex = 2;
                            break;
                        default:
                            cboCodePage.SelectedIndex = 0;
                            break;
                    }
                }));

                CmdBuilder.BasicCommand("Lclimit.header.maxln");
                odp = Odczytaj_zDF();
                if(odp == "ERROR") { break; }

                // The regex first tries digits,digits and then plain digits. Example: a reply
                // containing "6" sets MaxLnNaglowka to 6. A match such as "3,5" fails TryParse and
                // gives 0 while the text box still shows "3,5". With no digits at all, both the
                // value and the text are empty or 0.
                Regex digits = new Regex(@"[0-9]+\,[0-9]+|[0-9]+");

                Match number = digits.Match(odp);

                int naglV = 0;
                int.TryParse(number.ToString(), out naglV);
                MaxLnNaglowka = naglV;

                textBox_naglowekLiczbaLinii.Invoke((MethodInvoker)(() => textBox_naglowekLiczbaLinii.Text = number.ToString()));

                CmdBuilder.ConfigRead("printer.paper", true);
                odp = Odczytaj_zDF();
                if(odp == "ERROR") { break; }

                daneDrukarki.PrinterPaper = odp;

                // The font size is read only when the paper reply is not "1". Otherwise FontSize
                // keeps whatever the new PrinterData holds.
                if(odp != "1")
                {
                    CmdBuilder.ConfigRead("printer.font.size", true);
                    odp = Odczytaj_zDF();
                    if(odp == "ERROR") { break; }

                    daneDrukarki.FontSize = odp;
                }

                // The line length comes from daneDrukarki and is replaced by 48 when the printer
                // reports both IsTaurus and IsOnline.
                MaxDlugLini = daneDrukarki.GetPrinterLineLength();

                if (daneDrukarki.IsTaurus && daneDrukarki.IsOnline)
                {
                    MaxDlugLini = 48;
                }

                textBox__naglowekLiczbaZnakow.Invoke((MethodInvoker)(() => textBox__naglowekLiczbaZnakow.Text = MaxDlugLini.ToString()));

                // Runs after MaxLnNaglowka and MaxDlugLini have been set from the replies above.
                Load_naglowekGroupBox();

                CmdBuilder.BasicCommand("Lcsoftware.version");
                odp = this.Odczytaj_zDF();
                if(odp == "ERROR") { break; }

                // Takes the first a.b.c number group from the reply. Example: "ver 2.04.1" gives
                // "2.04.1". With no match, Value is an empty string.
                Regex wzor = new Regex(@"[0-9]+\.[0-9]+\.[0-9]+");
                Match wersja = wzor.Match(odp);

                daneDrukarki.WersjaProgramuKasy = wersja.Value;

                // ReloadOnline is called after the version is stored and before Version2_04 is
                // tested.
                daneDrukarki.ReloadOnline();

                if (daneDrukarki.Version2_04)
                {
                    CmdBuilder.BasicCommand("Lcsoftware.int.build");
                    odp = this.Odczytaj_zDF();
                    if (odp == "ERROR") { break; }

                    wzor = new Regex(@"[0-9]+");
                    Match build = wzor.Match(odp);

                    daneDrukarki.Build = build.Value;
                }

                // A printer that is not SK counts as connected here, and the IP and time queries
                // below are skipped.
                if(!daneDrukarki.IsSK) { nowy_sprzet = true; break; }

                // For TCP, the IP is taken from the connection name. Otherwise it is queried, and
                // the first dotted group of four 1–3 digit numbers in the reply is used. If there
                // is none, PrinterIP keeps its value.
                if(GetRodzajPolaczenia() == "TCP")
                {
                    daneDrukarki.PrinterIP = GetNazwaPolaczenia();
                }
                else
                {
                    CmdBuilder.BasicCommand("Lcnet.ip");
                    odp = this.Odczytaj_zDF();
                    if(odp == "ERROR") { break; }

                    Match adresIp = Regex.Match(odp, @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}");
                    if(adresIp.Success)
                    {
                        daneDrukarki.PrinterIP = adresIp.Value;
                    }
                }

                odp = GetPrinterTime();
                if(odp != string.Empty || daneDrukarki.IsSK)
                {
                    nowy_sprzet = true;
                }
            } while(false);

            // On success, the tabs, status text and per-tab setup are updated on the UI thread
            // through tabControl.Invoke. The status reads connection type, ':', connection name,
            // then the model and unique number.
            if(nowy_sprzet)
            {
                tabControl.Invoke((MethodInvoker)(() =>
                {
                    tabControl.Enabled = true;
                    this.toolStripStatusLabel.Text = GetRodzajPolaczenia() + ":" + GetNazwaPolaczenia() + " " + lang.getValue(1, 31) + daneDrukarki.ModelDrukarki + " - " + daneDrukarki.NumerUnikatowy;

                    setComboOnlineDF();
                    setLangSerwis();
                    setLangRaporty();
                    setLangSprzedaz();
                    SerwisExtended();
                    setLangMemoryViever();
                    MemoryViewer();

                    groupBox_StronaKodowa.Enabled = true;
                }));

                autoCzekaj = true;
                StopCzekaj();

                UIThreadMsg(lang.getValue(1, 31) + daneDrukarki.ModelDrukarki + " - " + daneDrukarki.NumerUnikatowy);
            }
            else
            {
                autoCzekaj = true;
                StopCzekaj();
            }
        }
        /// <summary>
        /// notBusy(true) guards against starting a second worker. The disconnect button is enabled
        /// right after the thread starts, before the connection result is known.
        /// </summary>
        private void btnConnectRs_Click(object sender, EventArgs e)
        {
            if(!notBusy(true)) { return; }
            _watek = new Thread(delegate () { ConnectToPrinter(); });
            _watek.Start();
            button_rozlaczRS.Enabled = true;
        }
        /// <summary>
        /// An empty IP field shows a message and returns before the busy check, so no thread is
        /// started.
        /// </summary>
        private void btnConnectEth_Click(object sender, EventArgs e)
        {
            if(txtEthIP.Text == "") { UIThreadMsg(lang.getValue(1, 23)); return; }

            if(!notBusy(true)) { return; }
            _watek = new Thread(delegate () { ConnectToPrinter(); });
            _watek.Start();
            button_rozlaczTCP.Enabled = true;
        }
        /// <summary>
        /// On a worker thread, it disconnects the current interface, switches to RS232 and runs
        /// AutoDetectPrinter. On failure it shows a message and puts the port and speed back from
        /// the combo boxes. On success it copies the detected port and speed into the combo boxes
        /// and connects in the same thread. Exceptions are caught and shown as a message.
        /// </summary>
        private void btnRsDetect_Click(object sender, EventArgs e)
        {
            if(!notBusy(true)) { return; }
            _watek = new Thread(delegate ()
            {

                try
                {
                    StartCzekaj(false);

                    Protocol.Disconnect(Protocol.Interface.Default);
                    Protocol.CurrentInterface = Protocol.Interface.Rs232;
                    Telviro.Protocol.Result res = Protocol.AutoDetectPrinter(null);
                    if(!Protocol.ResultToBool(res))
                    {
                        StopCzekaj();
                        UIThreadMsg(lang.getValue(1, 29));
                        Protocol.SerialConfig.Port = GetCboRsComText();      // przywracanie wcześniejszych ustawień
                        Protocol.SerialConfig.BaudRate = GetCboRsSpeedText();

                        return;
                    }

                    SetCboRsComText(Protocol.SerialConfig.Port);
                    SetCboRsSpeedText(Protocol.SerialConfig.BaudRate);

                    ConnectToPrinter();

                    button_rozlaczRS.Invoke((MethodInvoker)(() => { button_rozlaczRS.Enabled = true;}));

                }
                catch(Exception ex)
                {
                    autoCzekaj = true;
                    StopCzekaj();
                    UIThreadMsg(lang.getValue(1, 18) + ex.Message);
                }

            });
            _watek.Start();
        }

        #endregion

        #region Metody komunikacji z drukarką

        /// <summary>
        /// Each wyslijDoDF overload checks notBusy, sends the command on a new thread stored in
        /// _watek, and returns at once. The reply is not returned to the caller.
        /// </summary>
        private void wyslijDoDF(byte[] rozkaz)
        {
            if(!notBusy(true)) { return; }
            _watek = new Thread(delegate () { Odczytaj_zDF(rozkaz); });
            _watek.Start();
        }

        private void wyslijDoDF(string rozkaz)
        {
            if(!notBusy(true)) { return; }
            _watek = new Thread(delegate () { Odczytaj_zDF(rozkaz); });
            _watek.Start();
        }

        /// <summary>
        /// Sends the command just built in CmdBuilder: CommandNot64 over RS, Command over any other
        /// interface.
        /// </summary>
        private void wyslijDoDF()
        {
            if(!notBusy(true)) { return; }
            if(Protocol.IsRS) { _watek = new Thread(delegate () { Odczytaj_zDF(CmdBuilder.CommandNot64); }); }
            else
            {
                _watek = new Thread(delegate () { Odczytaj_zDF(CmdBuilder.Command); });
            }

            _watek.Start();
        }

        /// <summary>
        /// Converts the command text to bytes with Protocol.ParseCommand(…, true) and passes them,
        /// with remove, to the byte overload. remove defaults to paramType.NormalParam.
        /// </summary>
        private string Odczytaj_zDF(string Rozkaz, int remove = paramType.NormalParam)
        {
            byte[] rozkaz = Protocol.ParseCommand(Rozkaz, true);
            return this.Odczytaj_zDF(rozkaz, remove);
        }

        #endregion
    }
}
