/*
 * Reads and writes a device's network, server, protocol, remote-connection, VAT and SIM PIN
 * settings over a text request/response link, and fills the form from the replies. Setting writes
 * go through sp_request as "NS;" strings, one field per request, followed by a section save
 * command; reads use "NG;" strings whose replies are parsed into text boxes. Log entries and PIN
 * commands instead build frames with m_Proto.CreateCommand, send them with SendCommand and check
 * them with AnalyzeResponse. Button handlers wrap each load or save in a wait indicator, clear the
 * status line, call UpdateSerial and report through ShowMessage or ShowError, and save handlers
 * reload afterwards. Multi-field loads suspend redraw with StopRedraw and call StartRedraw on each
 * exit path.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using Normevio;

namespace GPRSControl
{
    public partial class MainForm : Form
    {
        #region Base Setting Functions
        /// <summary>
        /// Writes one integer setting by sending "NS;" + setting + value + ";", so setting must
        /// already end with ';'. For example "GPR;USELAN;" with 1 becomes "NS;GPR;USELAN;1;". The
        /// reply text is discarded; only whether sp_request succeeded is returned.
        /// </summary>
        private bool SetIntSettingWithoutTextbox(string setting, int val)
        {
            string nsData = "",nsResp = "";
            StringBuilder settingString = new StringBuilder();

            settingString.Append("NS;");
            settingString.Append(setting);
            settingString.Append(val.ToString());
            settingString.Append(";");
            nsData = settingString.ToString();

            if (!sp_request(nsData, out nsResp))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends "NS;" followed by save_str, such as "NS;GPR;SAVE;". Callers send it after the
        /// field writes of a section. Returns false if sp_request fails; the reply is ignored.
        /// </summary>
        private bool SendSaveCommand(string save_str)
        {
            string nsResp;
            string nsData = "NS;";
            nsData += save_str;
            if (!sp_request(nsData, out nsResp))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region GPRS_SETTINGS
        /// <summary>
        /// Blanks the four boxes that each hold one octet of an address.
        /// </summary>
        private void ClearIPTxt(TextBox box1, TextBox box2, TextBox box3, TextBox box4)
        {
            box1.Text = "";
            box2.Text = "";
            box3.Text = "";
            box4.Text = "";
        }
        /// <summary>
        /// Empties every GPRS field before a load, so a load that fails partway leaves the later
        /// fields blank rather than showing older values. The timeout box and authentication choice
        /// are cleared here but are not read back by GetGPRSSettings.
        /// </summary>
        private void ClearGPRSTxt()
        {
            txtGPRSTimeout.Text = "";
            txtGPSAPN.Text = "";
            txtGPRSUser.Text = "";
            txtGPRSPassword.Text = "";
                    ClearIPTxt(txtGPRSIP1, txtGPRSIP2, txtGPRSIP3, txtGPRSIP4   );
                    ClearIPTxt(txtGPRSDNS11, txtGPRSDNS12, txtGPRSDNS13, txtGPRSDNS14);
                    ClearIPTxt(txtGPRSDNS21, txtGPRSDNS22, txtGPRSDNS23, txtGPRSDNS24);
                    ClearIPTxt(txtGPRSgw1, txtGPRSgw2, txtGPRSgw3, txtGPRSgw4);
            cmbGPRSAuthentication.SelectedIndex = -1; //No Selection
        }
        /// <summary>
        /// Reads the GPRS/LAN configuration with one "NG;GPR;&lt;key&gt;;" request per field in a
        /// fixed order: APN, user, password, IP, two DNS servers, gateway, the LAN flag and the
        /// DHCP flag. Each reply is parsed with the same key it was requested under. The first
        /// failed request stops the load and returns false, leaving earlier fields filled and later
        /// ones blank.
        /// </summary>
        private bool GetGPRSSettings()
        {
            // Redraw is suspended while many fields change, and resumed on every return.
            StopRedraw();
            ClearGPRSTxt();
            // NG;GPR;APN;		
            string ngResp;
            if (!sp_request("NG;GPR;APN;", out ngResp))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxString(txtGPSAPN, ngResp, "APN");

            // NG;GPR;user;
            if (!sp_request("NG;GPR;user;", out ngResp))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxString(txtGPRSUser, ngResp, "user");

            // NG;GPR;password;
            if (!sp_request("NG;GPR;password;", out ngResp))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxString(txtGPRSPassword, ngResp, "password");

            // NG;GPR;IP;
            if (!sp_request("NG;GPR;IP;", out ngResp))
            {
                StartRedraw();
                return false;
            }
            // Address replies are split across four octet boxes by SetTextBoxIP, using the key
            // that was requested.
            SetTextBoxIP(ngResp, "IP", txtGPRSIP1, txtGPRSIP2, txtGPRSIP3, txtGPRSIP4);

            // NG;GPR;DNS1;
            if (!sp_request("NG;GPR;DNS1;", out ngResp))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxIP(ngResp, "DNS1", txtGPRSDNS11, txtGPRSDNS12, txtGPRSDNS13, txtGPRSDNS14);

            // NG;GPR;DNS2;
            if (!sp_request("NG;GPR;DNS2;", out ngResp))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxIP(ngResp, "DNS2", txtGPRSDNS21, txtGPRSDNS22, txtGPRSDNS23, txtGPRSDNS24);

            //NG;GPR;gateway;
            if (!sp_request("NG;GPR;GW;", out ngResp))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxIP(ngResp, "GW", txtGPRSgw1, txtGPRSgw2, txtGPRSgw3, txtGPRSgw4);

            //NG;GPR;use lan;
            if (!sp_request("NG;GPR;USELAN;", out ngResp))
            {
                StartRedraw();
                return false;
            }
           
            // The LAN flag is read as an integer: any positive value selects LAN, zero or a
            // negative value selects GPRS.
            int value = GetIntegerFromResponse(ngResp, "USELAN");

            // Both radio buttons are set explicitly so the pair cannot keep showing the previous
            // state.
            if (value > 0)
            {
                radioButtonLAN.Checked = true;
                radioButtonGPRS.Checked = false;
            }
            else
            {
                radioButtonLAN.Checked = false;
                radioButtonGPRS.Checked = true;
            }

            //NG;GPR;LAN use DHCP;
            if (!sp_request("NG;GPR;LANDHCP;", out ngResp))
            {
                StartRedraw();
                return false;
            }

            // Same rule as the LAN flag: a positive value checks DHCP, anything else unchecks it.
            value = GetIntegerFromResponse(ngResp, "LANDHCP");
            if (value > 0)
                checkBoxDHCP.Checked = true;
            else
                checkBoxDHCP.Checked = false;

            // Field enabling is recomputed from the freshly loaded LAN and DHCP choices, before
            // and again after redraw resumes.
            this.EnableDisableGprsLanControls();
            StartRedraw();
            this.EnableDisableGprsLanControls();
            return true;
        }
        /// <summary>
        /// Writes only the fields that apply to the chosen mode, then sends "GPR;SAVE;". LAN with
        /// DHCP sends USELAN=1 and LANDHCP=1; LAN without DHCP also sends the static IP, DNS1, DNS2
        /// and gateway; GPRS sends USELAN=0 and the APN, user and password. Fields of the other
        /// mode are not written. Any failed write returns false before the save command, so values
        /// already sent are not followed by a save.
        /// </summary>
        private bool SetGPRSSettings()
        {
            // The mode is captured from the controls once, before any request is sent.
            bool islan = radioButtonLAN.Checked;
            bool lanDHCP = checkBoxDHCP.Checked;

            if (islan)
            {
                if (!SetIntSettingWithoutTextbox("GPR;USELAN;", 1))
                    return false;

                if (lanDHCP)
                {
                    if (!SetIntSettingWithoutTextbox("GPR;LANDHCP;", 1))
                        return false;
                }
                else
                {
                    if (!SetIntSettingWithoutTextbox("GPR;LANDHCP;", 0))
                        return false;
                    // Each address is written from its four octet boxes through SetIPSetting; the
                    // first failure stops the remaining writes.
                    if (!SetIPSetting("GPR;IP;", txtGPRSIP1, txtGPRSIP2, txtGPRSIP3, txtGPRSIP4)) { return false; }
                    if (!SetIPSetting("GPR;DNS1;", txtGPRSDNS11, txtGPRSDNS12, txtGPRSDNS13, txtGPRSDNS14)) { return false; }
                    if (!SetIPSetting("GPR;DNS2;", txtGPRSDNS21, txtGPRSDNS22, txtGPRSDNS23, txtGPRSDNS24)) { return false; }
                    if (!SetIPSetting("GPR;GW;", txtGPRSgw1, txtGPRSgw2, txtGPRSgw3, txtGPRSgw4)) { return false; }
                }
            }
            else
            {
                if (!SetIntSettingWithoutTextbox("GPR;USELAN;", 0))
                    return false;

                // String fields are written through SetStringSetting straight from the text boxes.
                if (!SetStringSetting("GPR;APN;", txtGPSAPN)) { return false; }
                if (!SetStringSetting("GPR;user;", txtGPRSUser)) { return false; }
                if (!SetStringSetting("GPR;password;", txtGPRSPassword)) { return false; }
            }

            // The save command is reached only after every write in the chosen branch succeeded.
            if (!SendSaveCommand("GPR;SAVE;")) { return false; }

            return true;
        }
        /// <summary>
        /// Sets which fields can be edited, from the radio buttons and the DHCP box. In LAN mode
        /// the APN, user and password boxes and label1 to label3 are disabled, the DHCP box is
        /// enabled, and the static address boxes with label4, label5, label6 and label22 are
        /// enabled only while DHCP is unchecked. In GPRS mode the APN fields are enabled and all
        /// address fields and the DHCP box are disabled.
        /// </summary>
        private void EnableDisableGprsLanControls()
        {
            // LAN mode is detected as GPRS not being checked, so a state with neither radio button
            // checked is treated as LAN.
            if (radioButtonGPRS.Checked == false)
            { // LAN
                label1.Enabled = false;
                label2.Enabled = false;
                label3.Enabled = false;

                if (checkBoxDHCP.Checked == true)
                {
                    label4.Enabled = false;
                    label5.Enabled = false;
                    label6.Enabled = false;
                    label22.Enabled = false;
                    txtGPRSIP1.Enabled = false;
                    txtGPRSIP2.Enabled = false;
                    txtGPRSIP3.Enabled = false;
                    txtGPRSIP4.Enabled = false;
                    txtGPRSDNS11.Enabled = false;
                    txtGPRSDNS12.Enabled = false;
                    txtGPRSDNS13.Enabled = false;
                    txtGPRSDNS14.Enabled = false;
                    txtGPRSDNS21.Enabled = false;
                    txtGPRSDNS22.Enabled = false;
                    txtGPRSDNS23.Enabled = false;
                    txtGPRSDNS24.Enabled = false;
                    txtGPRSgw1.Enabled = false;
                    txtGPRSgw2.Enabled = false;
                    txtGPRSgw3.Enabled = false;
                    txtGPRSgw4.Enabled = false;
                }
                else
                {
                    label4.Enabled = true;
                    label5.Enabled = true;
                    label6.Enabled = true;
                    label22.Enabled = true;
                    txtGPRSIP1.Enabled = true;
                    txtGPRSIP2.Enabled = true;
                    txtGPRSIP3.Enabled = true;
                    txtGPRSIP4.Enabled = true;
                    txtGPRSDNS11.Enabled = true;
                    txtGPRSDNS12.Enabled = true;
                    txtGPRSDNS13.Enabled = true;
                    txtGPRSDNS14.Enabled = true;
                    txtGPRSDNS21.Enabled = true;
                    txtGPRSDNS22.Enabled = true;
                    txtGPRSDNS23.Enabled = true;
                    txtGPRSDNS24.Enabled = true;
                    txtGPRSgw1.Enabled = true;
                    txtGPRSgw2.Enabled = true;
                    txtGPRSgw3.Enabled = true;
                    txtGPRSgw4.Enabled = true;
                }

                // DHCP can be toggled only in LAN mode.
                checkBoxDHCP.Enabled = true;

                txtGPSAPN.Enabled = false;
                txtGPRSUser.Enabled = false;
                txtGPRSPassword.Enabled = false;
            }
            else
            { //Gprs
                label1.Enabled = true;
                label2.Enabled = true;
                label3.Enabled = true;

                label4.Enabled = false;
                label5.Enabled = false;
                label6.Enabled = false;
                label22.Enabled = false;
                txtGPRSIP1.Enabled = false;
                txtGPRSIP2.Enabled = false;
                txtGPRSIP3.Enabled = false;
                txtGPRSIP4.Enabled = false;
                txtGPRSDNS11.Enabled = false;
                txtGPRSDNS12.Enabled = false;
                txtGPRSDNS13.Enabled = false;
                txtGPRSDNS14.Enabled = false;
                txtGPRSDNS21.Enabled = false;
                txtGPRSDNS22.Enabled = false;
                txtGPRSDNS23.Enabled = false;
                txtGPRSDNS24.Enabled = false;
                txtGPRSgw1.Enabled = false;
                txtGPRSgw2.Enabled = false;
                txtGPRSgw3.Enabled = false;
                txtGPRSgw4.Enabled = false;
                checkBoxDHCP.Enabled = false;

                txtGPSAPN.Enabled = true;
                txtGPRSUser.Enabled = true;
                txtGPRSPassword.Enabled = true;
            }
        }
        #endregion

        #region HTTP_SETTINGS
        /// <summary>
        /// Empties the HTTP fields; of these only the address is read back by GetHTTPSettings.
        /// </summary>
        private void ClearHTTPTxt()
        {
            txtHTTPTimeout.Text = "";
            txtHTTPAddress.Text = "";
            txtHTTPRetry.Text = "";
            txtHTTPRetryDelay.Text = "";
        }
        #endregion

        #region FTP_SETTINGS
        /// <summary>
        /// Empties the FTP tab fields.
        /// </summary>
        private void ClearFTPTxt()
        {
            txtFTPTimeout.Text = "";
            txtFTPRetry.Text = "";
            txtFTPRetryDelay.Text = "";
            txtFTPAddress.Text = "";
            txtFTPUser.Text = "";
            txtFTPPassword.Text = "";
        }
        #endregion

        #region SRV_SETTINGS
        /// <summary>
        /// Clears the path and count boxes and also the file name fields serv_file through cmd_file
        /// that SetSRVSettings joins to the paths. After this an SRV save would send only the
        /// directory parts.
        /// </summary>
        private void ClearSRVTxt()
        {
            txtFTPCmdPath.Text = "";
            txtFTPResetCnt.Text = "";
            txtFTPResetPath.Text = "";
            txtFTPRetailCnt.Text = "";
            txtFTPSrvcCnt.Text = "";
            txtFTPSrvcPath.Text = "";
            txtFTPTaxCnt.Text = "";
            txtFTPTaxPath.Text = "";
            txtFTPTurnCnt.Text = "";
            txtFTPTurnPath.Text = "";
            txtFTPEJPath.Text = "";
            serv_file = "";
            reset_file = "";
            tax_file = "";
            turn_file = "";
            ej_file = "";
            cmd_file = "";
        }
        #endregion

        #region PROTO_SETTINGS
        /// <summary>
        /// Empties the request and response text of each of the four protocol commands.
        /// </summary>
        private void ClearProtoTxt()
        {
            txtProtFMNumReq.Text = "";
            txtProtFMNumRsp.Text = "";
            txtProtFMReq.Text = "";
            txtProtFMRsp.Text = "";
            txtProtSerNumReq.Text = "";
            txtProtSerNumRsp.Text = "";
            txtProtTaxNumReq.Text = "";
            txtProtTaxNumRsp.Text = "";
        }
        #endregion

        #region Utility
        /// <summary>
        /// Returns the directory part of src with forward slashes and a trailing '/'. For
        /// a\b\c.txt, GetDirectoryName gives a\b, the appended backslash makes a\b\, and the final
        /// replace yields a/b/.
        /// </summary>
        string GetPath(string src)
        {
            string res = System.IO.Path.GetDirectoryName(src) + "\\";
            if ((res != null) && (res.Length > 0)) {/*ok*/ } else { res = "/"; }
            // The loops repeat until no pair remains, so three or more separators in a row also
            // collapse to one '/'; for example /// becomes // and then /.
            while (res.Contains("\\\\"))
            {
                res = res.Replace("\\\\", "/");
            }
            while (true == res.Contains("//"))
            {
                res = res.Replace("//", "/");
            }
            // Single backslashes are converted last, after all doubled separators have been
            // collapsed.
            res = res.Replace("\\", "/");
            return res;
        }

        /// <summary>
        /// Returns the file name with its extension and without the directory, through
        /// Path.GetFileName.
        /// </summary>
        string GetFilename(string src)
        {
            return System.IO.Path.GetFileName(src);
        }

        /// <summary>
        /// Joins the directory typed in txt_dir with file, adding one '/'. A box with files and the
        /// name a.txt give files/a.txt; files/ first becomes files// and then files/, giving the
        /// same result. An empty box gives /a.txt.
        /// </summary>
        string GetFullPath(string file, TextBox txt_dir)
        {
            //get dir form text box
            string dir = txt_dir.Text;
            dir += "/";
            dir = dir.Replace("//", "/");
            return dir + file;
        }
        #endregion

        #region SRV_FUNCTIONS
        private bool GetSRVSettings()
        {
            return true;
        }
        /// <summary>
        /// Writes the full path of each server file (service, reset, tax, turn, EJ and command),
        /// built from its directory box and its file name field, then sends "SRV;SAVE;". The first
        /// failed write returns false and the save is skipped.
        /// </summary>
        private bool SetSRVSettings()
        {
            // An empty file name field yields just the directory with its trailing '/'.
            if (!SetStringSetting("SRV;files;serv;", GetFullPath(serv_file, txtFTPSrvcPath)))
            {
                return false;
            }
            if (!SetStringSetting("SRV;files;reset;", GetFullPath(reset_file, txtFTPResetPath)))
            {
                return false;
            }
            if (!SetStringSetting("SRV;files;tax;", GetFullPath(tax_file, txtFTPTaxPath)))
            {
                return false;
            }
            if (!SetStringSetting("SRV;files;turn;", GetFullPath(turn_file, txtFTPTurnPath)))
            {
                return false;
            }
            if (!SetStringSetting("SRV;files;ej;", GetFullPath(ej_file, txtFTPEJPath)))
            {
                return false;
            }
            if (!SetStringSetting("SRV;files;cmd;", GetFullPath(cmd_file, txtFTPCmdPath)))
            {
                return false;
            }
            if (!SendSaveCommand("SRV;SAVE;")) { return false; }

            return true;
        }
        #endregion

        #region FTP_FUNCTIONS
        private bool GetFTPSettings()
        {
            return true;
        }
        /// <summary>
        /// Writes the FTP timeout, retry count and retry delay as integers and the address, user
        /// and password as strings, then "FTP;SAVE;". Stops at the first failure without saving.
        /// </summary>
        private bool SetFTPSettings()
        {
            if (!SetIntSetting("FTP;timeout;", txtFTPTimeout))
            {
                return false;
            }
            if (!SetIntSetting("FTP;retry;", txtFTPRetry))
            {
                return false;
            }
            if (!SetIntSetting("FTP;delay;", txtFTPRetryDelay))
            {
                return false;
            }
            if (!SetStringSetting("FTP;address;", txtFTPAddress))
            {
                return false;
            }
            if (!SetStringSetting("FTP;user;", txtFTPUser))
            {
                return false;
            }
            if (!SetStringSetting("FTP;password;", txtFTPPassword))
            {
                return false;
            }

            if (!SendSaveCommand("FTP;SAVE;")) { return false; }

            return true;
        }
        #endregion

        #region Proto Functions
        private bool GetProtoSettings()
        {
            return true;
        }
        /// <summary>
        /// Writes the request and response strings of the four protocol commands under keys of the
        /// form "SRV;commands;&lt;command&gt;;req;" or "...rsp;", then sends "SRV;SAVE;", the same
        /// save command used for the server file paths and the remote settings.
        /// </summary>
        private bool SetProtoSettings()
        {
            if (!SetStringSetting("SRV;commands;FM_num;req;", txtProtFMNumReq))
            {
                return false;
            }
            if (!SetStringSetting("SRV;commands;FM_num;rsp;", txtProtFMNumRsp))
            {
                return false;
            }
            if (!SetStringSetting("SRV;commands;FM;req;", txtProtFMReq))
            {
                return false;
            }
            if (!SetStringSetting("SRV;commands;FM;rsp;", txtProtFMRsp))
            {
                return false;
            }
            if (!SetStringSetting("SRV;commands;ser_num;req;", txtProtSerNumReq))
            {
                return false;
            }
            if (!SetStringSetting("SRV;commands;ser_num;rsp;", txtProtSerNumRsp))
            {
                return false;
            }
            if (!SetStringSetting("SRV;commands;tax_num;req;", txtProtTaxNumReq))
            {
                return false;
            }
            if (!SetStringSetting("SRV;commands;tax_num;rsp;", txtProtTaxNumRsp))
            {
                return false;
            }

            if (!SendSaveCommand("SRV;SAVE;")) { return false; }

            return true;
        }
        #endregion

        #region REMOTE FUNCTIONS
        private bool GetRemoteSettings()
        {
            return true;
        }
        /// <summary>
        /// Writes the remote address, the port and timeout as integers and the reconnect checkbox
        /// through SetChkIntSetting, then "SRV;SAVE;". Stops at the first failure without saving.
        /// </summary>
        private bool SetRemoteSettings()
        {
            if (!SetStringSetting("SRV;remote;address;", txtRemoteAddress))
            {
                return false;
            }
            if (!SetIntSetting("SRV;remote;port;", txtRemotePort))
            {
                return false;
            }
            if (!SetIntSetting("SRV;remote;timeout;", txtRemoteTimeout))
            {
                return false;
            }
            if (!SetChkIntSetting("SRV;remote;reconnect;", chkRemoteReconnect))
            {
                return false;
            }

            if (!SendSaveCommand("SRV;SAVE;")) { return false; }

            return true;
        }
        #endregion
        #region LOG FUNCTIONS
        /// <summary>
        /// Asks the device how many log entries to read. The count is the two characters at index 7
        /// of the reply, so the reply must be at least 9 characters long. If the request fails or
        /// the reply is shorter, 20 is used; if those two characters are not a number, TryParse
        /// sets res to 0 and GetLog reads nothing.
        /// </summary>
        private int GetLogSize()
        {
            int res = 20;
            //                          COMMAND    ;ADDR ;size
            string log_size_Request = "NG;LOG;00;";
            string lgResp;

            if (sp_request(log_size_Request, out lgResp))
            {
                if (lgResp.Length >= 9)
                {
                    int.TryParse(lgResp.Substring(7, 2), out res);
                }
            }
            return res;
        }
        /// <summary>
        /// Turns one ';'-separated log record into a display line built from fields 1 to 5, with
        /// field 3 as the numeric type. For example x;5;12:00;2;E7;timeout gives "5.  12:00 ERROR
        /// E7 timeout" and log_type 2. Records with fewer than four fields return an empty string
        /// and log_type 0.
        /// </summary>
        private string TransformLog(string src, out int log_type)
        {
            char[] delimiterChars = { ';' };
            string returnString = "";
            log_type = 0;

            string[] parsedLogString = src.Split(delimiterChars);

            if (parsedLogString.Length > 3)
            {
                // A non-numeric type field makes TryParse set log_type to 0, which GetLog treats
                // as the end of the log.
                int.TryParse(parsedLogString[3], out log_type);
                // A record without code or message fields shows them empty.
                Array.Resize(ref parsedLogString, Math.Max(parsedLogString.Length, 6));
            }
            else
            {
                return returnString;
            }

            // Types 1 to 7 are replaced by a name; any other number stays as its digits in the
            // output.
            switch (log_type)
            {
                case 1: parsedLogString[3] = "LOG_ENTRY"; break;
                case 2: parsedLogString[3] = "ERROR"; break;
                case 3: parsedLogString[3] = "HARDWARE_ERROR"; break;
                case 4: parsedLogString[3] = "PARSER_ERROR"; break;
                case 5: parsedLogString[3] = "PROTOCOL_ERROR"; break;
                case 6: parsedLogString[3] = "FTP_ERROR"; break;
                case 7: parsedLogString[3] = "GPRS_ERROR"; break;
                default: break;
            }

            // Padded fields are null and concatenate as empty text, so a five-field record ends
            // with a trailing space.
            returnString = parsedLogString[1]
                            + ".  "
                            + parsedLogString[2]//time
                            + " "
                            + parsedLogString[3]//Err_type
                            + " "
                            + parsedLogString[4]//Err_code
                            + " "
                            + parsedLogString[5];// message

            return returnString;
        }
        /// <summary>
        /// Fills lstLog with entries 1 to GetLogSize(), each fetched by its own get command framed
        /// by m_Proto. Reading stops at the first reply that AnalyzeResponse rejects or whose type
        /// is below 1, so the list holds only entries read before that point. The list is cleared
        /// first, so a failure on entry 1 leaves it empty.
        /// </summary>
        private void GetLog()
        {
            StopRedraw();
            lstLog.Items.Clear();
            int log_size = GetLogSize();
            for (int index = 1; index <= log_size; ++index)
            {
                // Entries are requested by their 1-based index, so entry 3 is asked for as LOG;3;.
                byte[] tBuffer = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "LOG;" + index.ToString() + ";");
                byte[] resBuffer = SendCommand(tBuffer, NormevioProtocol.LF);
                if (true != AnalyzeResponse(resBuffer))
                {
                    break;
                }
                string lgData = m_Proto.GetStringResponseData(resBuffer);
                int log_type = 0;
                lgData = TransformLog(lgData, out log_type);
                if (log_type < 1)
                {
                    break;
                }
                lstLog.Items.Add(lgData);
            }
            StartRedraw();
        }
        #endregion
        #region SIM LOCK FUNCTIONS
        /// <summary>
        /// Resets the SIM lock checkbox and both PIN boxes.
        /// </summary>
        private void ClearPINTxt()
        {
            chkLOCKSim.Checked = false;
            txtLOCKPin.Text = "";
            txtLOCKNewPin.Text = "";
        }
        /// <summary>
        /// Accepts exactly four characters that char.IsDigit accepts; null, shorter or longer text
        /// fails. char.IsDigit also accepts decimal digits of other scripts, not only 0 to 9.
        /// </summary>
        private bool PinValid(string Pin)
        {
            if (Pin == null) return false;
            if (Pin.Length != 4) return false;
            if (char.IsDigit(Pin[0]) && char.IsDigit(Pin[1]) && char.IsDigit(Pin[2]) && char.IsDigit(Pin[3]))
                return true;
            return false;
        }
        private bool GetPin()
        {
            return true;
        }
        /// <summary>
        /// Checks the old and the new PIN, then sends "GPR;PINCHANGE;&lt;old&gt;;&lt;new&gt;;" as a
        /// set command. A rejected reply is shown through ShowResponseError, and m_Response keeps
        /// the reply. GetPin is called on every return path.
        /// </summary>
        private void ChangePin()
        {
            if (PinValid(txtLOCKPin.Text) != true)
            {
                MessageBox.Show("Invalid old Pin.");
                GetPin();
                return;
            }
            if (PinValid(txtLOCKNewPin.Text) != true)
            {
                MessageBox.Show("Invalid new Pin.");
                GetPin();
                return;
            }

            byte[] tBuffer = m_Proto.CreateCommand( NormevioProtocol.CMD_SET, "GPR;PINCHANGE;" + txtLOCKPin.Text + ";" + txtLOCKNewPin.Text + ";");
            m_Response = this.SendCommand(tBuffer, NormevioProtocol.LF);
            if (true != AnalyzeResponse(m_Response))
            {
                ShowResponseError(m_Response);
            }
            GetPin();
        }
        /// <summary>
        /// Sends the current PIN with "GPR;PIN;&lt;pin&gt;;" after PinValid accepts it.
        /// </summary>
        private void EnterPin()
        {
            if (PinValid(txtLOCKPin.Text) != true)
            {
                MessageBox.Show("Invalid Pin.");
                GetPin();
                return;
            }

            byte[] tBuffer = m_Proto.CreateCommand( NormevioProtocol.CMD_SET, "GPR;PIN;" + txtLOCKPin.Text + ";");
            // The serial timeout is raised to SERIAL_LONG_TIMEOUT only around this command and set
            // back to SERIAL_TIMEOUT right after the reply, so later commands use the normal
            // timeout.
            m_Serial.Timeout = NormevioSerial.SERIAL_LONG_TIMEOUT;
            m_Response = this.SendCommand(tBuffer, NormevioProtocol.LF);
            m_Serial.Timeout = NormevioSerial.SERIAL_TIMEOUT;
            if (true != AnalyzeResponse(m_Response))
            {
                ShowResponseError(m_Response);
            }
            GetPin();
        }
        /// <summary>
        /// Switches the SIM lock with "GPR;PINLOCK;&lt;flag&gt;;&lt;pin&gt;;", sending 1 when
        /// chkLOCKSim is checked and 0 otherwise. The PIN must pass PinValid first.
        /// </summary>
        private void PinLock()
        {
            if (PinValid(txtLOCKPin.Text) != true)
            {
                MessageBox.Show("Invalid Pin.");
                GetPin();
                return;
            }

            string sim_on = "0";

            if (this.chkLOCKSim.Checked == true)
            {
                sim_on = "1";
            }

            byte[] tBuffer = m_Proto.CreateCommand(NormevioProtocol.CMD_SET, "GPR;PINLOCK;"  + sim_on + ";" + txtLOCKPin.Text + ";");
            m_Response = SendCommand(tBuffer, NormevioProtocol.LF);
            if (true != AnalyzeResponse(m_Response))
            {
                ShowResponseError(m_Response);
            }
            GetPin();
        }
        #endregion

        //============================

        private void ClrMsg()
        {
            // Empties the status line before an operation so an earlier message is not read as its
            // result.
            lblMainStatus.Text = "";
        }
        #region HTTP_FUNCTIONS
        /// <summary>
        /// Clears the HTTP fields and reads the address back, resuming redraw whether or not the
        /// read succeeded.
        /// </summary>
        private bool GetAllHTTPSettings()
        {
            StopRedraw();
            ClearHTTPTxt();
            if (!GetHTTPSettings())
            {
                StartRedraw();
                return false;
            }
            StartRedraw();

            return true;
        }

        /// <summary>
        /// Takes the tax number as the 9 characters at index 20 of the response. The key is the 64
        /// characters after the first ';' at or after index 20. For example, if that ';' is at
        /// index 29, the key is read from index 30 through 93. A reply too short for either
        /// leaves it empty.
        /// </summary>
        private bool GetVatNumber()
        {
            // Both fields are emptied first so a failed request leaves them blank.
            txtAesKey.Text = "";
            txtVatNum.Text = "";

            string ngResp;
            if (!sp_request("NG;VAT;", out ngResp))
            {
                return false;
            }

            // The length guard keeps IndexOf from receiving a start index past the end of a short
            // reply; such a reply gives -1 and no key.
            int semiCoInd = ngResp.Length > 20 ? ngResp.IndexOf(';', 20) : -1;

            string vatNum = ngResp.Length > 28 ? ngResp.Substring(20, 9) : "";
            // The key needs 65 characters from the ';' onward: the ';' itself and 64 more.
            string AESKey = semiCoInd > 0 && ngResp.Length > semiCoInd + 64 ? ngResp.Substring(semiCoInd + 1, 64) : "";

            txtAesKey.Text = AESKey;
            txtVatNum.Text = vatNum;
            
            return true;
        }

        /// <summary>
        /// Reads only the HTTP address with "NG;HTTP;address;" and parses it under the key
        /// "address".
        /// </summary>
        private bool GetHTTPSettings()
        {
            string ngResp;
            if (!sp_request("NG;HTTP;address;", out ngResp))
            {
                return false;
            }
            SetTextBoxString(txtHTTPAddress, ngResp, "address");

            return true;
        }

        /// <summary>
        /// Works as a two-click exchange driven by m_fiscalIDSet. While the flag is false, it sends
        /// step 1 with the VAT number and key from the boxes; on success the button reads
        /// "Confirm..." and the flag is set. The next call sends step 2 with no data and clears the
        /// flag on success. A failed step 2 leaves the flag set, so the next click repeats the
        /// confirmation instead of resending the data.
        /// </summary>
        private bool SetVatNumber()
        {
            string sData = "", sResp;
            System.Text.StringBuilder sDataBuild = new StringBuilder();

            // The button shows "..." while the request runs and is given a new caption on every
            // return path.
            btnSaveVat.Text = "...";
            
            if (!m_fiscalIDSet)
            {
                sDataBuild.Append("NS;VAT;23KTR9;1;");
                sDataBuild.Append(txtVatNum.Text);
                sDataBuild.Append(";");
                sDataBuild.Append(txtAesKey.Text);
                sDataBuild.Append(";");
                sData = sDataBuild.ToString();
                if (sp_request(sData, out sResp))
                {
                    btnSaveVat.Text = "Confirm...";
                    m_fiscalIDSet = true;
                    return true;
                }
                else
                {
                    btnSaveVat.Text = "Save";
                    return false;
                }
            }
            else
            {
                sDataBuild.Append("NS;VAT;23KTR9;2;");

                sData = sDataBuild.ToString();
                if (sp_request(sData, out sResp))
                {
                    btnSaveVat.Text = "Save";
                    m_fiscalIDSet = false;
                    return true;
                }
                else
                {
                    btnSaveVat.Text = "Save";
                    return false;
                }
            }
            
        }
        
        /// <summary>
        /// Writes the HTTP address only; no save command follows for this section.
        /// </summary>
        private bool SetHTTPSettings()
        {
            if (!SetStringSetting("HTTP;address;", txtHTTPAddress))
            {
                return false;
            }
            
            return true;
        }
        #endregion

        #region FTP_FUNCTIONS
        private bool GetAllFTPSettings()
        {
            return true;
        }
        #endregion

        #region Proto Functions
        /// <summary>
        /// Clears the protocol fields and reloads them, resuming redraw on both paths.
        /// </summary>
        private bool GetAllProto()
        {
            StopRedraw();
            ClearProtoTxt();
            if (!GetProtoSettings())
            {
                StartRedraw();
                return false;
            }
            StartRedraw();
            return true;
        }
        #endregion

        #region FTP_FUNCTIONS
        private bool SetAllFTPSettings()
        {
            return true;
        }
        #endregion


        #region Primary Button Handling
        /// <summary>
        /// Returns false when the HTTP address write fails, true otherwise.
        /// </summary>
        private bool SetAllHTTPSettings()
        {
            if (!SetHTTPSettings())
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Process through all
        /// <summary>
        /// Reads the whole configuration after connecting. Only a GPRS load failure aborts, with
        /// "LOAD ERROR"; the HTTP and log reads that follow do not change the final "LOADED"
        /// message.
        /// </summary>
        private void LoadAllFromDevice()
        {
            ClrMsg();
            lstLog.Items.Clear();
            UpdateSerial();
            if (!GetGPRSSettings())
            {
                ShowError("LOAD ERROR");
                return;
            }

            GetAllHTTPSettings();
            GetLog();
            ShowMessage("LOADED");
        }

        /// <summary>
        /// Clears both m_ExtGPRS flags so a new connection starts from false.
        /// </summary>
        private void ResetDevice()
        {
            m_ExtGPRS = false;
            m_ExtGPRSDetect = false;
        }

        #endregion

        //=====================
        #region btnConnect
        private void btnConnect_Click(object sender, EventArgs e)
        {
            ResetDevice();
            LongWaitStart(this.tabctlSettings);
            // The protocol's created-command counter starts at zero for each connect.
            m_Proto.m_CmdCreatedCount = 0;
			// The progress bar is shown for the whole load with a maximum of 50 and steps of 1,
			// and hidden again once LoadAllFromDevice returns.
			progressMain.Maximum = 50;
			progressMain.Value = 0;
			progressMain.Step = 1;
			progressMain.Visible = true;
            LoadAllFromDevice();
			progressMain.Visible = false;
            LongWaitEnd(this.tabctlSettings);
        }
        #endregion

        #region Message && Error Show
        /// <summary>
        /// Normal status text is black; ShowError uses red for the same label.
        /// </summary>
        private void ShowMessage(string Message)
        {
            lblMainStatus.ForeColor = Color.Black;
            lblMainStatus.Text = Message;
        }
        private void ShowError(string Error)
        {
            lblMainStatus.ForeColor = Color.Red;
            lblMainStatus.Text = Error;
        }
        #endregion
        //------------------------------------
        #region txtFTPLoad
        private void txtFTPLoad_Click(object sender, EventArgs e)
        {
            // Each handler pairs ShortWaitStart with ShortWaitEnd on every return path.
            ShortWaitStart(this.tabctlSettings);
            ClrMsg();
            UpdateSerial();
            if (!GetAllFTPSettings())
            {
                ShowError("FTP Settings load failed!");
                ShortWaitEnd(this.tabctlSettings);
                return;
            }
            ShowMessage("FTP Settings loaded successfully.");
            ShortWaitEnd(this.tabctlSettings);
        }
        #endregion

        #region btnFTPSave
        private void txtFTPSave_Click(object sender, EventArgs e)
        {
            ShortWaitStart(this.tabctlSettings);
            ClrMsg();
            UpdateSerial();
            if (!SetAllFTPSettings())
            {
                ShowError("FTP Settings save failed!");
                ShortWaitEnd(this.tabctlSettings);
                return;
            }

            if (!GetAllFTPSettings())
            {
                ShowError("FTP Settings load failed!");
                ShortWaitEnd(this.tabctlSettings);
                return;
            }
            ShowMessage("FTP Settings saved successfully.");
            ShortWaitEnd(this.tabctlSettings);
        }
        #endregion

        #region btnGPRSLoad
        private void btnGPRSLoad_Click(object sender, EventArgs e)
        {
            ShortWaitStart(this.tabctlSettings);
            ClrMsg();
            UpdateSerial();
            if (!GetGPRSSettings())
            {
                ShowError("GPRS Settings load failed!");
                ShortWaitEnd(this.tabctlSettings);
                return;
            }
            ShowMessage("GPRS Settings loaded successfully.");
            ShortWaitEnd(this.tabctlSettings);
        }
        #endregion

        #region btnGPRSSave
        /// <summary>
        /// Saves the GPRS settings and then reloads them so the form shows what the device reports;
        /// a save failure skips the reload.
        /// </summary>
        private void btnGPRSSave_Click(object sender, EventArgs e)
        {
            ShortWaitStart(this.tabctlSettings);
            ClrMsg();
            UpdateSerial();

            if (!SetGPRSSettings())
            {
                ShowError("GPRS Settings save failed!");
                ShortWaitEnd(this.tabctlSettings);
                return;
            }

            // The reload also refreshes which fields are enabled, through GetGPRSSettings.
            if (!GetGPRSSettings())
            {
                ShowError("GPRS Settings load failed!");
                ShortWaitEnd(this.tabctlSettings);
                return;
            }
            ShowMessage("GPRS Settings saved successfully.");
            ShortWaitEnd(this.tabctlSettings);
        }
        #endregion

        #region btnLogRefresh
        /// <summary>
        /// Reloads the log list; GetLog handles its own redraw and stops at the first failed entry.
        /// </summary>
        private void btnLogRefresh_Click(object sender, EventArgs e)
        {
            ShortWaitStart(this.tabctlSettings);
            ClrMsg();
            UpdateSerial();
            GetLog();
            ShortWaitEnd(this.tabctlSettings);
        }
        #endregion
        #region MainForm_KeyDown
        /// <summary>
        /// With Ctrl+Alt+Shift, H toggles btnHack and A toggles the advanced tab. Alt with the
        /// digit keys selects a tab.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Both hidden key checks need all three modifiers; with only Alt held, the key falls
            // through to tab selection.
            if ((e.Alt && e.Control && e.Shift) && (e.KeyCode == Keys.H))
            {
                btnHack.Visible = !btnHack.Visible;
                return;
            }
            if ((e.Alt && e.Control && e.Shift) && (e.KeyCode == Keys.A))
            {
                // Each press flips m_Advanced and calls LoadTabPage or SaveTabPage for
                // "tabDirect", so presses alternate between the two calls.
                m_Advanced = !m_Advanced;
                if (m_Advanced)
                {
                    this.LoadTabPage("tabDirect");
                }
                else
                {
                    this.SaveTabPage("tabDirect");
                }
                return;
            }
            if (e.Alt)
            {
                // Alt+1 selects the first tab. Indices past the last tab are ignored.
                int index = e.KeyCode - Keys.D1;
                // Keys.D1 to Keys.D9 give 0 to 8. Alt+0 gives -1 and a letter such as A gives 16,
                // so both are rejected here.
                if ((index >= 0) && (index < 10))
                {
                    if (index < tabctlSettings.TabPages.Count)
                    {
                        tabctlSettings.SelectedIndex = index;
                    }
                }
            }
            
        }
        #endregion

        #region btnProtoLoad
        private void btnProtoLoad_Click(object sender, EventArgs e)
        {
            ShortWaitStart(this.tabctlSettings);
            ClrMsg();
            UpdateSerial();
            if (!GetAllProto())
            {
                ShowError("FTP Settings load failed!");
                ShortWaitEnd(this.tabctlSettings);
                return;
            }
            ShowMessage("FTP Settings loaded successfully.");
            ShortWaitEnd(this.tabctlSettings);
        }
        #endregion

        #region btnProtoSave
        private void btnProtoSave_Click(object sender, EventArgs e)
        {
            ShortWaitStart(this.tabctlSettings);
            ClrMsg();
            UpdateSerial();
            // As with the other save buttons, the reload runs only after the save succeeded.
            if (!SetProtoSettings())
            {
                ShowError("Protocol Settings save failed!");
                ShortWaitEnd(this.tabctlSettings);
                return;
            }

            if (!GetProtoSettings())
            {
                ShowError("Protocol Settings load failed!");
                ShortWaitEnd(this.tabctlSettings);
                return;
            }
            ShowMessage("Protocol Settings saved successfully.");
            ShortWaitEnd(this.tabctlSettings);
        }
        #endregion

        #region btnHack click
        /// <summary>
        /// Fills the GPRS, FTP, HTTP and remote fields with preset values without sending anything
        /// to the device. Choosing OK in the prompt applies the first APN preset and Cancel the
        /// other; authentication is set to the first combo entry either way.
        /// </summary>
        private void btnHack_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == MessageBox.Show("globul", "PROVIDER", MessageBoxButtons.OKCancel))
            {
                txtGPSAPN.Text = "globul";
                txtGPRSUser.Text = "globul";
                txtGPRSPassword.Text = "globul";
            }
            else
            {
                txtGPSAPN.Text = "wap-gprs.mtel.bg";
                txtGPRSUser.Text = "";
                txtGPRSPassword.Text = "";
            }
            /*Authentication - PAP or CHAP - choose from combo box.*/
            cmbGPRSAuthentication.SelectedIndex = 0;
            txtFTPAddress.Text = "files.example";
            txtFTPUser.Text = "<FTP_USER>";
            txtFTPPassword.Text = "<FTP_PASSWORD>";
            txtHTTPAddress.Text = "http://files.example/m.php";
            txtRemoteAddress.Text = "203.0.113.10";
            txtRemotePort.Text = "9999";
        }
        #endregion

        #region btnRemoteSave
        /// <summary>
        /// Saves the remote settings and then reloads them through GetRemoteSettings; a save
        /// failure skips the reload.
        /// </summary>
        private void btnRemoteSave_Click(object sender, EventArgs e)
        {
            ShortWaitStart(this.tabctlSettings);
            ClrMsg();
            UpdateSerial();

            if (!SetRemoteSettings())
            {
                ShowError("Remote Settings save failed!");
                ShortWaitEnd(this.tabctlSettings);
                return;
            }

            if (!GetRemoteSettings())
            {
                ShowError("Remote Settings load failed!");
                ShortWaitEnd(this.tabctlSettings);
                return;
            }
            ShowMessage("Remote Settings saved successfully.");
            ShortWaitEnd(this.tabctlSettings);
        }
        #endregion

        #region btnRemoteLoad
        private void btnRemoteLoad_Click(object sender, EventArgs e)
        {
            ShortWaitStart(this.tabctlSettings);
            ClrMsg();
            UpdateSerial();
            if (!GetRemoteSettings())
            {
                ShowError("Remote Settings load failed!");
                ShortWaitEnd(this.tabctlSettings);
                return;
            }
            ShowMessage("Remote Settings loaded successfully.");
            ShortWaitEnd(this.tabctlSettings);
        }
        #endregion

        #region Validating
        /// <summary>
        /// Leaves an empty box alone. Non-numeric text or a value above 65535 shows a message and
        /// empties the box. The event is not cancelled, so focus still moves on.
        /// </summary>
        private void ValidatePort(TextBox box)
        {
            if (box.Text.Length == 0)
            {
                return;
            }
            int port = 0;
            if (false == int.TryParse(box.Text, out port))
            {
                MessageBox.Show("Invalid port");
                box.Text = "";
                return;
            }
            if (port > 65535)
            {
                MessageBox.Show("Invalid port");
                box.Text = "";
                return;
            }
        }
        /// <summary>
        /// Returns true for a non-empty string that parses as an int no greater than 255.
        /// </summary>
        private bool ValidateIPPart(string part)
        {
            if (part.Length == 0)
            {
                return false;
            }
            int value = 0;
            if (false == int.TryParse(part, out value))
            {
                return false;
            }
            else
            {
                if (value > 255)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Splits on '.' and needs exactly four parts, each passing ValidateIPPart. The text 1.2.3
        /// has three parts and fails; a part of 256 fails the range check.
        /// </summary>
        private bool ValidateIP(string IP)
        {
            if (IP.Length == 0)
            {
                return false;
            }
            string[] parsedIP = IP.Split('.');
            if (parsedIP.Length != 4)
            {
                return false;
            }
            if (false == ValidateIPPart(parsedIP[0]))
            {
                return false;
            }
            if (false == ValidateIPPart(parsedIP[1]))
            {
                return false;
            }
            if (false == ValidateIPPart(parsedIP[2]))
            {
                return false;
            }
            if (false == ValidateIPPart(parsedIP[3]))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same rule as the string overload applied to a box: empty is allowed, otherwise a bad
        /// value shows "Invalid IP" and clears the box.
        /// </summary>
        private void ValidateIPPart(TextBox box)
        {
            if (box.Text.Length == 0)
            {
                return;
            }
            int value = 0;
            if (false == int.TryParse(box.Text, out value))
            {
                MessageBox.Show("Invalid IP");
                box.Text = "";
                return;
            }
            else
            {
                if (value > 255)
                {
                    MessageBox.Show("Invalid IP");
                    box.Text = "";
                    return;
                }
            }
        }
        #endregion

        #region InputVerification
        private void txtRemotePort_Validating(object sender, CancelEventArgs e)
        {
            ValidatePort(txtRemotePort);
        }
        /// <summary>
        /// Shared by the octet boxes; the sender is cast to TextBox, so the handler may only be
        /// attached to text boxes.
        /// </summary>
        private void txtIP_Validating(object sender, CancelEventArgs e)
        {
            ValidateIPPart((TextBox)sender);
        }
        #endregion

        #region Tab && Shift Tab
        /// <summary>
        /// Returns the sibling with the largest TabIndex below the current one among TabStop
        /// controls, or current itself when none qualifies. Ties go to the later sibling in
        /// Parent.Controls because of &gt;=. With indices 1, 3 and 5 and current at 5, the control
        /// at 3 is returned.
        /// </summary>
        private Control GetPreviousControl(Control current)
        {
            // Starting at 0 with a >= test lets a sibling at TabIndex 0 still be chosen.
            int tabIndex = 0;
            Control resultControl = current;
            if (current != null)
            {
                // Walk through all siblings of the control.
                foreach (Control control in current.Parent.Controls)
                {
                    // Only controls which are on the same parent, tabable, with index smaller 
                    // than the current and being the closest one are valid.
                    if (control.TabStop == true &&
                        control.TabIndex < current.TabIndex &&
                        control.TabIndex >= tabIndex)
                    {
                        resultControl = control;
                        tabIndex = control.TabIndex;
                    }
                }
            }
            return resultControl;
        }

        /// <summary>
        /// Mirrors GetPreviousControl: the smallest TabIndex above current among TabStop siblings,
        /// ties to the later sibling, current if none.
        /// </summary>
        private Control GetNextControl(Control current)
        {
            // Starting at int.MaxValue lets the first qualifying sibling always be taken.
            int tabIndex = int.MaxValue;
            Control resultControl = current;
            if (current != null)
            {
                // Walk through all siblings of the control.
                foreach (Control control in current.Parent.Controls)
                {
                    // Only controls which are on the same parent, tabable, with index higher
                    // than the current and being the closest one are valid.
                    if (control.TabStop == true &&
                        control.TabIndex > current.TabIndex &&
                        control.TabIndex <= tabIndex)
                    {
                        resultControl = control;
                        tabIndex = control.TabIndex;
                    }
                }
            }
            return resultControl;
        }
        #endregion

    }
}
