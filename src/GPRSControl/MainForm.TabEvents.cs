/*
 * Drives the settings tabs of the main form: focus moves between IP fields, PIN buttons, a direct
 * command console, HTTP and VAT load/save, XML presets and enabling of the GPRS/LAN/DHCP fields.
 * Printer traffic follows one path: m_Proto builds a command, SendCommand exchanges it over
 * m_Serial, and AnalyzeResponse judges the reply, which is kept in m_Response. The load, save and
 * refresh handlers show a wait state on tabctlSettings around the device call and end it on both
 * the success and the failure path. Presets.xml is read into m_Presets when the form loads; it
 * fills the preset combos, and choosing an entry later copies its values into other controls.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml;

using Normevio;

namespace GPRSControl
{
    public partial class MainForm : Form
    {
        #region Tab controls events :

        #region GPRS settings :

        /// <summary>
        /// Enter or Ctrl+Right moves focus to the control GetNextControl returns, and Ctrl+Left to
        /// the one GetPreviousControl returns; a null result leaves focus where it is, and any
        /// other key is left to default handling.
        /// </summary>
        private void txtIP_KeyDown(object sender, KeyEventArgs e)
        {
            // [enter] and [ctrl + right arrow]
            if (e.KeyValue == (int)Keys.Enter)
            {
                Control ctrl = GetNextControl(sender as Control);
                if (ctrl != null)
                    ctrl.Focus();
                return;
            }

            // switch focus between controls with cursor keys
            if (e.Control)
            {
                // ctrl + right arrow
                if (e.KeyCode == Keys.Right)
                {
                    Control ctrl = GetNextControl(sender as Control);
                    if (ctrl != null)
                        ctrl.Focus();
                    return;
                }
                // ctrl + left arrow
                if (e.KeyCode == Keys.Left)
                {
                    Control ctrl = GetPreviousControl(sender as Control);
                    if (ctrl != null)
                        ctrl.Focus();
                    return;
                }
            }
        }
        /// <summary>
        /// Jumps to the next field once a box holds three characters and the caret sits at position
        /// 3 or later. Typing "192" into an empty box sends TAB after the third digit, while
        /// editing inside a full box with the caret at 1 does not.
        /// </summary>
        private void IP_TextChanged(object sender, EventArgs e)
        {
            TextBox edt = sender as TextBox;
            if (edt != null)
                if (edt.Text.Length >= 3)
                    if (edt.SelectionStart >= 3)
                        SendKeys.Send("{TAB}");
        }
        #endregion


        #region LOCK settings :


        /// <summary>
        /// Each click of the SIM lock check box calls PinLock.
        /// </summary>
        private void chkLOCKSim_Click(object sender, EventArgs e)
        {
            PinLock();
        }

        /// <summary>
        /// The Load button calls EnterPin, with the long wait state shown around the call.
        /// </summary>
        private void btnLOCKLoad_Click(object sender, EventArgs e)
        {
            LongWaitStart(tabctlSettings);
            EnterPin();
            LongWaitEnd(tabctlSettings);
        }

        /// <summary>
        /// The Save button calls ChangePin, with the long wait state shown around the call.
        /// </summary>
        private void btnLOCKSave_Click(object sender, EventArgs e)
        {
            LongWaitStart(tabctlSettings);
            ChangePin();
            LongWaitEnd(tabctlSettings);
        }
        #endregion

        #region Direct settings :

        /// <summary>
        /// Appends a line and sets TopIndex to the last item, so the newest entry stays in view.
        /// </summary>
        private void AddLog(string txt)
        {
            lstDirectLog.Items.Add(txt);
            if (0 < lstDirectLog.Items.Count)
                lstDirectLog.TopIndex = lstDirectLog.Items.Count - 1;
        }

        /// <summary>
        /// Sends one console line to the printer as a CMD_GET command with the "EXE;DIRECT;" prefix
        /// and logs both the command and the reply lines. Returns true when AnalyzeResponse accepts
        /// the reply; otherwise it reports the error and returns false, which the file sender uses
        /// to stop.
        /// </summary>
        private bool SendDirectCmd(string cmd)
        {
            AddLog(cmd);

            // Direct message
            byte[] data = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "EXE;DIRECT;" + cmd);
            // The long serial timeout is set only for this exchange and the normal one is restored
            // right after.
            m_Serial.Timeout = NormevioSerial.SERIAL_LONG_TIMEOUT;
            m_Response = SendCommand(data, 64);
            m_Serial.Timeout = NormevioSerial.SERIAL_TIMEOUT;
            if (AnalyzeResponse(m_Response))
            {
                string[] rsp = m_Proto.GetStringsResponseData(m_Response);

                int i;
                // Reply strings are logged in order until one that starts with '@'; that string
                // and everything after it are not logged. An empty string is read as a space, so
                // it is still logged.
                for (i = 0; i < rsp.Length; i++)
                {
                    char c = ' ';
                    if ((rsp.Length > i) && (rsp[i].Length > 0))
                        c = rsp[i][0];

                    if ('@' == c)
                        break;

                    AddLog(rsp[i]);
                }
            }
            else
            {
                #region Error occured :

                // An empty reply gets its own "No response" box, shown before the general error
                // display from ShowResponseError.
                if (m_Response.Length == 0)
                {
                    string message = "Error has occured:";
                    message += "\n\t" + "No response from the printer.";
                    MessageBox.Show(message);
                }
                ShowResponseError(m_Response);
                return false;
                #endregion
            }
            return true;
        }
        /// <summary>
        /// Turns the command box, the file box and the send and browse buttons on or off together;
        /// the Clear button and the log are left as they are.
        /// </summary>
        private void SwitchDirectControls(bool on_off)
        {
            txtDirectCMD.Enabled = on_off;
            txtDirectFile.Enabled = on_off;
            btnDirectBrowseFile.Enabled = on_off;
            btnDirectSend.Enabled = on_off;
            btnDirectSendFile.Enabled = on_off;
        }
        /// <summary>
        /// The box is emptied before sending, so the typed text is gone even when sending fails.
        /// Empty input sends nothing.
        /// </summary>
        private void SendDirectCommand()
        {
            // Command
            string txt = txtDirectCMD.Text;
            txtDirectCMD.Text = "";

            // There's command to send?
            if (txt.Length > 0)
            {
                Invalidate();
                if (!SendDirectCmd(txt))
                    return;
            }
        }
        /// <summary>
        /// UpdateSerial runs on every key press in the box, not only on Enter.
        /// </summary>
        private void txtDirectCMD_KeyDown(object sender, KeyEventArgs e)
        {
            UpdateSerial();

            // The controls stay disabled while the command goes out, and focus goes back to the
            // box so the next command can be typed at once.
            if (e.KeyValue == (int)Keys.Enter)
            {
                SwitchDirectControls(false);
                SendDirectCommand();
                SwitchDirectControls(true);
                txtDirectCMD.Focus();
            }
        }

        private void btnDirectSend_Click(object sender, EventArgs e)
        {
            SwitchDirectControls(false);
            SendDirectCommand();
            SwitchDirectControls(true);
            txtDirectCMD.Focus();
        }

        private void btnDirectClear_Click(object sender, EventArgs e)
        {
            lstDirectLog.Items.Clear();
        }

        private void btnDirectBrowseFile_Click(object sender, EventArgs e)
        {
            DialogResult res = openFileDlg.ShowDialog();
            if (DialogResult.OK == res)
            {
                txtDirectFile.Text = openFileDlg.FileName;
            }
        }

        /// <summary>
        /// Sends the chosen file line by line through SendDirectCmd, skipping empty lines and
        /// stopping at the first line the printer rejects. Lines holding only spaces are still
        /// sent.
        /// </summary>
        private void btnDirectSendFile_Click(object sender, EventArgs e)
        {
            UpdateSerial();

            // The file exist?
            if (!File.Exists(txtDirectFile.Text))
            {
                MessageBox.Show("File does not exist.");
                return;
            }

            // Open file
            StreamReader file = new StreamReader(txtDirectFile.Text);

            // Commands
            SwitchDirectControls(false);
            string cmd = file.ReadLine();
            while (null != cmd)
            {
                if (cmd.Length > 0)
                {
                    if (!SendDirectCmd(cmd))
                        break;
                }
                cmd = file.ReadLine();
            }
            file.Close();
            SwitchDirectControls(true);
        }

        private void lstDirectLog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                // Ctrl+C copies the selected log lines, and so does Ctrl+NumPad3 (key code 99).
                // Each line is followed by CRLF, including the last one.
                if ((e.KeyCode == Keys.C) || (e.KeyCode == Keys.NumPad3))
                {
                    string txt = "";

                    foreach (string i in lstDirectLog.SelectedItems)
                    {
                        if (null != i)
                        {
                            txt = txt + i + "\r\n";
                        }
                    }
                    Clipboard.SetDataObject(txt);
                }
            }
        }

        #endregion

        /// <summary>
        /// Sets the tab control's height to the value in m_TabHeights for the selected page index,
        /// so each page can have its own height.
        /// </summary>
        private void tabctlSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl tab = sender as TabControl;
            if (null != tab)
            {
                if (m_TabHeights.Length >= tab.SelectedIndex)
                {
                    tab.Height = m_TabHeights[tab.SelectedIndex];
                }
            }   
        }

        /// <summary>
        /// Cancels the change when the page at the tab control's SelectedIndex has the integer 555
        /// in its Tag; pages with no Tag are never blocked.
        /// </summary>
        private void tabctlSettings_Selecting(object sender, TabControlCancelEventArgs e)
        {
            TabControl tab = sender as TabControl;
            if (null != tab)
            {
                TabPage page = tab.TabPages[tab.SelectedIndex];
                if ((null != page) && (null != page.Tag))
                {
                    // Disable page tab
                    if (555 == (int)page.Tag)
                        e.Cancel = true;
                }
            }
        }
        #endregion


        #region HTTP tab :

        /// <summary>
        /// Loads every HTTP setting through GetAllHTTPSettings and shows a success or failure
        /// message; the wait state ends before the early return too.
        /// </summary>
        private void btnHTTPLoad_Click(object sender, EventArgs e)
        {
            ShortWaitStart(tabctlSettings);
            ClrMsg();
            UpdateSerial();

            if (!GetAllHTTPSettings())
            {
                ShowError("HTTP Settings load failed!");
                ShortWaitEnd(tabctlSettings);
                return;
            }
            ShowMessage("HTTP Settings loaded successfully.");

            ShortWaitEnd(tabctlSettings);
        }

        /// <summary>
        /// Writes every HTTP setting through SetAllHTTPSettings, with the same wait and message
        /// handling as loading.
        /// </summary>
        private void btnHTTPSave_Click(object sender, EventArgs e)
        {
            ShortWaitStart(tabctlSettings);
            ClrMsg();
            UpdateSerial();

            if (!SetAllHTTPSettings())
            {
                ShowError("HTTP Settings save failed!");
                ShortWaitEnd(tabctlSettings);
                return;
            }
            ShowMessage("HTTP Settings saved successfully.");

            ShortWaitEnd(tabctlSettings);
        }
        #endregion



        /// <summary>
        /// Returns the attribute's value, or an empty string when the node is null or lacks the
        /// attribute. Callers therefore cannot tell a missing attribute from an empty one.
        /// </summary>
        public string GetAttribute(XmlNode node, string attr_name)
        {
            string str = "";
            if (null != node)
            {
                XmlAttribute attr = node.Attributes[attr_name];
                if (null != attr)
                {
                    str = attr.Value;
                }
            }
            return str;
        }

        #region Templates :

        /// <summary>
        /// Searches the whole control tree of the form, children included, and returns the first
        /// control with this name, or null.
        /// </summary>
        private Control FindControl(string name)
        {
            Control c = null;
            Control[] found = this.Controls.Find(name, true);
            if (found.Length > 0)
            {
                c = found[0];
            }
            return c;
        }

        /// <summary>
        /// Does nothing when the file is missing. Otherwise each /presets/preset element adds its
        /// name attribute to the combo named by its combo attribute. Presets whose combo is not
        /// found are skipped, and repeated names are added again.
        /// </summary>
        private void LoadPresets(string FileName)
        {
            if (File.Exists(FileName))
            {
                m_Presets.Load(FileName);
                if (null != m_Presets)
                {
                    XmlNodeList nl = m_Presets.SelectNodes("/presets/preset");
                    foreach (XmlNode node in nl)
                    {
                        string name = GetAttribute(node, "name");
                        string combo_name = GetAttribute(node, "combo");
                        Control c = FindControl(combo_name);
                        if (null != c)
                        {
                            ComboBox combo = c as ComboBox;
                            combo.Items.Add(name);
                        }
                    }
                }
                else
                {
                    cmbFTPPresets.Visible = false;
                    cmbGPRSPresets.Visible = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// The preset combos are filled before ReadSettings runs.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            LoadPresets("Presets.xml");
            ReadSettings();
        }

        /// <summary>
        /// Compares each item's ToString with value and selects value on a match; with no match the
        /// current selection is kept.
        /// </summary>
        public void ComboSelect(ComboBox cmb, string value)
        {
            if(null != cmb)
            {
                string s;
                foreach(Object o in cmb.Items)
                {
                    s = o.ToString();
                    // match
                    if (s.Equals(value))
                    {
                        cmb.SelectedItem = value;
                    }
                }
            }
        }

        private void DoPreset(ComboBox combo)
        {
            if (null != combo)
            {
                string item = combo.SelectedItem as string;
                string combo_name = combo.Name;

                if (null != m_Presets)
                {
                    // Picks the first preset whose combo attribute equals this combo's Name and
                    // whose name equals the chosen item. When nothing matches, no control changes.
                    // A name holding an apostrophe is quoted with double quotes.
                    string quote = (null != item && item.Contains("'")) ? "\"" : "'";
                    XmlNode preset = m_Presets.SelectSingleNode(
                        "/presets/preset[@combo='" + combo_name + "' and @name=" + quote + item + quote + "]"
                        );
                    if (null != preset)
                    {
                        // Each child element names a control. A child with a drop attribute
                        // selects that value in a ComboBox of that name, and any other child sets
                        // the Text of a TextBox of that name. For example, a child named
                        // txtGPRSIP1 with text="10" fills that box with "10". Children whose
                        // control is missing or of another kind change nothing.
                        foreach (XmlNode node in preset.ChildNodes)
                        {
                            string name = node.Name;
                            Control c = FindControl(name);


                            ComboBox combo_node = c as ComboBox;
                            TextBox edit_node = c as TextBox;
                            
                            string text = GetAttribute(node, "text");
                            string drop = GetAttribute(node, "drop");

                            // The presence of drop decides the branch, so a drop attribute with an
                            // empty value still goes to ComboSelect and never sets text.
                            if (null != node.Attributes["drop"])
                            {
                                ComboSelect(combo_node, drop);
                            }
                            else
                            {
                                if (null != edit_node)
                                {
                                    edit_node.Text = text;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each preset combo, FTP, GPRS and HTTP, is handled by DoPreset, which finds its presets
        /// by the combo's own Name.
        /// </summary>
        private void cmbFTPPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            DoPreset(sender as ComboBox);
        }
        private void cmbGPRSPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            DoPreset(sender as ComboBox);
        }

        #region External functions :

        /// <summary>
        /// Shows the parameters form only when it is not already visible, passing it the current
        /// serial port and this form as parent.
        /// </summary>
        private void btnExternal_Click(object sender, EventArgs e)
        {
            UpdateSerial();

            if (!m_ParametersForm.Visible)
            {
                // If assigning or showing throws, for example because the earlier instance was
                // disposed when closed, a new ParametersForm is created and the same steps are
                // repeated.
                try
                {
                    m_ParametersForm.m_Serial = m_Serial;
                    m_ParametersForm.m_Parent = this;
                    m_ParametersForm.Show(this);
                }
                catch
                {
                    m_ParametersForm = new ParametersForm();
                    m_ParametersForm.m_Serial = m_Serial;
                    m_ParametersForm.m_Parent = this;
                    m_ParametersForm.Show(this);
                }

            }
        }

        #endregion

        /// <summary>
        /// Reads the PIN through GetPin. The wait state is ended before the result message is
        /// shown.
        /// </summary>
        private void btnLOCKRefresh_Click(object sender, EventArgs e)
        {
            bool bSuccess = false;

            LongWaitStart(tabctlSettings);
            bSuccess = GetPin();

            LongWaitEnd(tabctlSettings);
            if (bSuccess)
            {
                ShowMessage("PIN refreshed.");
            }
            else
            {
                ShowError("PIN refresh failed.");
            }
        }

        private void cmbHTTPPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            DoPreset(sender as ComboBox);
        }

        /// <summary>
        /// Builds "EXE;INT;&lt;timeout&gt;;" from the interactiveModeTimeout value; a value of 30
        /// gives "EXE;INT;30;". The reply is read up to NormevioProtocol.LF and judged by
        /// AnalyzeResponse.
        /// </summary>
        private void btnInteractive_Click(object sender, EventArgs e)
        {
            ShortWaitStart(tabctlSettings);
            UpdateSerial();
            // Command
            string sleep_time = interactiveModeTimeout.Value.ToString();
            string cmd = "EXE;INT;" + sleep_time;
            
            // Make command
            cmd += ";";
            byte[] data = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, cmd);
            
            // Send data
            m_Response = SendCommand(data, NormevioProtocol.LF);
            
            // Analyze response
            if (AnalyzeResponse(m_Response))
            {
                MessageBox.Show("Successfully entered interactive mode");
            }
            else
            {
                MessageBox.Show("Error entering interactive mode");
            }
            ShortWaitEnd(tabctlSettings);
        }

        /// <summary>
        /// Both radio buttons and the DHCP box call EnableDisableGprsLanControls, so all three
        /// changes use the same enabling rules.
        /// </summary>
        private void radioButtonGPRS_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableGprsLanControls();
        }

        private void radioButtonLAN_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableGprsLanControls();
        }

        /// <summary>
        /// With DHCP checked and LAN selected, the IP, both DNS and the gateway boxes and their
        /// labels are disabled; in every other case they are enabled. EnableDisableGprsLanControls
        /// runs before and after this block, and the call after it decides the final state of any
        /// control it also sets.
        /// </summary>
        private void checkBoxDHCP_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableGprsLanControls();
            if (checkBoxDHCP.Checked == true && radioButtonLAN.Checked == true )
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
            EnableDisableGprsLanControls();
        }

        /// <summary>
        /// READ/WRITE VAT NUMBER
        /// </summary>

        private void btnLoadVat_Click(object sender, EventArgs e)
        {
            // Reads the VAT number through GetVatNumber, showing the wait state and a "Reg
            // Settings" result message.
            ShortWaitStart(tabctlSettings);
            ClrMsg();
            UpdateSerial();

            if (!GetVatNumber())
            {
                ShowError("Reg Settings load failed!");
                ShortWaitEnd(tabctlSettings);
                return;
            }
            ShowMessage("Reg Settings loaded successfully.");

            ShortWaitEnd(tabctlSettings);
        }

        private void btnSaveVat_Click(object sender, EventArgs e)
        {
            // Writes the VAT number through SetVatNumber, with the same wait and message handling
            // as loading.
            ShortWaitStart(tabctlSettings);
            ClrMsg();
            UpdateSerial();

            if (!SetVatNumber())
            {
                ShowError("Reg Settings save failed!");
                ShortWaitEnd(tabctlSettings);
                return;
            }
            ShowMessage("Reg Settings saved successfully.");

            ShortWaitEnd(tabctlSettings);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from the
            // finalizer; the base class always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
