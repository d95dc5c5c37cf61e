/*
 * Drives each user job of the program end to end through MainForm. Tests open the form with
 * Ui.Open, or with Ui.OpenOnDevice when a device must answer, and act through controls looked up
 * by name. They then compare what the form shows with what the device reports through Ui.Ask and
 * Ui.Value. The static helpers read lists, text boxes and four-box addresses by name and set the
 * LAN or GPRS mode, and RuleTests reuses SetAddress and Mode. Tests that store values on the
 * device use random values, so a pass cannot come from data left behind by an earlier run.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GPRSControl;
using Xunit;

/// <summary>One test per job of the program, through MainForm against the device stand-in.</summary>
public class JobTests
{
    /// <summary>
    /// Shared by every test that needs a value differing from what the device already holds; xUnit
    /// runs the tests of one class one after another, so the instance is never called concurrently.
    /// </summary>
    static readonly Random Rnd = new Random();
    /// <summary>
    /// Ctrl+Alt+Shift: combined with A it toggles the Direct tab, and with H it shows the fill
    /// button.
    /// </summary>
    static readonly Keys Hidden = Keys.Control | Keys.Alt | Keys.Shift;

    /// <summary>
    /// Returns the items of a ComboBox or a ListBox as strings, so that a list can be compared with
    /// a string array.
    /// </summary>
    static string[] Items(MainForm form, string list)
    {
        ListControl control = Ui.Get<ListControl>(form, list);
        // ListControl has no common Items property, so the cast picks the collection of the
        // concrete type; any other ListControl would throw InvalidCastException.
        IList items = control is ComboBox ? (IList)((ComboBox)control).Items : ((ListBox)control).Items;
        return items.Cast<object>().Select(i => i.ToString()).ToArray();
    }

    /// <summary>The number of log entries that the device reports: "00;LOG;NN;".</summary>
    static int LogCount(MainForm form)
    {
        // The count is the third field: for the reply "00;LOG;12;", Split gives "00", "LOG", "12"
        // and "", and index 2 yields 12.
        return int.Parse(Ui.Ask(form, "NG;LOG;00;").Split(';')[2]);
    }

    static string Text(MainForm form, string box)
    {
        return Ui.Get<Control>(form, box).Text;
    }

    internal static void SetAddress(MainForm form, string boxes, string address)
    {
        string[] parts = address.Split('.');
        for (int i = 0; i < 4; i++)
            Ui.Get<TextBox>(form, boxes + (i + 1)).Text = parts[i];
    }

    internal static string Address(MainForm form, string boxes)
    {
        // Inverse of SetAddress: joins the four box texts with dots, so empty boxes show up as
        // "1.2..".
        return string.Join(".", Enumerable.Range(1, 4).Select(i => Text(form, boxes + i)));
    }

    internal static void Mode(MainForm form, bool lan, bool dhcp)
    {
        // Checking one radio button of the pair unchecks the other, which drives the form's mode
        // handlers; lan true picks LAN and false picks GPRS.
        Ui.Get<RadioButton>(form, lan ? "radioButtonLAN" : "radioButtonGPRS").Checked = true;
        Ui.Get<CheckBox>(form, "checkBoxDHCP").Checked = dhcp;
    }

    [Fact]
    public void StartListsTabsPortsAndPresetsAndKeepsThePortAndSpeed()
    {
        // The settings file beside the executable is removed first, so the form starts from its
        // defaults. It is removed again in finally, so later tests do not inherit the port chosen
        // here.
        string ini = Application.StartupPath + "\\GprsControl.ini";
        File.Delete(ini);
        try
        {
            using (MainForm form = Ui.Open())
            {
                Assert.Equal(new[] { "tabConnection", "tabGPRS", "tabHTTP" },
                    Ui.Get<TabControl>(form, "tabctlSettings").TabPages.Cast<TabPage>().Select(p => p.Name));
                // The port list is expected in the reverse of the order the system reports.
                Assert.Equal(SerialPort.GetPortNames().Reverse(), Items(form, "cmbPort"));
                Assert.Contains(Ui.DevicePort, Items(form, "cmbPort"));
                Assert.Equal(new[] { "Globul", "Mtel" }, Items(form, "cmbGPRSPresets"));
                Assert.Single(Items(form, "cmbHTTPPresets"));
                Assert.Single(Items(form, "cmbFTPPresets"));
                // Choosing the port and speed and then closing the form is what should write them
                // to the file that the second form reads back.
                Ui.Choose(form, Ui.DevicePort, "57600");
                form.Close();
            }
            using (MainForm form = Ui.Open())
            {
                Assert.Equal(Ui.DevicePort, Text(form, "cmbPort"));
                Assert.Equal("57600", Text(form, "cmbSpeed"));
            }
        }
        finally
        {
            File.Delete(ini);
        }
    }

    [Fact]
    public void FindSelectsTheDevicesPortAndSpeed()
    {
        using (MainForm form = Ui.Open())
        {
            // Start from a port and speed that are not the device's, so a match below can only
            // come from the search.
            Ui.Choose(form, "/dev/ttyS0", "9600");
            // A successful search shows no message box.
            Assert.Empty(Ui.Boxes(() => Ui.Click(form, "btnFind")));
            Assert.Equal(Ui.DevicePort, Text(form, "cmbPort"));
            Assert.Equal(Ui.DeviceSpeed, Text(form, "cmbSpeed"));
        }
    }

    [Fact]
    public void ConnectLoadsSettingsAndLog()
    {
        using (MainForm form = Ui.OpenOnDevice())
        {
            Ui.Click(form, "btnConnect");
            Assert.Equal("LOADED", Ui.Status(form));
            Assert.Equal(Ui.Value(form, "NG;GPR;APN;"), Text(form, "txtGPSAPN"));
            Assert.Equal(Ui.Value(form, "NG;HTTP;address;"), Text(form, "txtHTTPAddress"));
            int count = LogCount(form);
            Assert.Equal(count, Items(form, "lstLog").Length);
            ProgressBar progress = Ui.Get<ProgressBar>(form, "progressMain");
            Assert.False(progress.Visible);
            // The progress bar stops at 50 while the list holds every entry: with 72 entries its
            // value is 50, with 30 it is 30. It is hidden once the load ends.
            Assert.Equal(Math.Min(count, 50), progress.Value);
        }
    }

    [Fact]
    public void GprsSaveWritesTheFieldsAndLoadShowsWhatTheDeviceHolds()
    {
        using (MainForm form = Ui.OpenOnDevice())
        {
            // The upper bound of Random.Next is exclusive, so the last part runs from 1 to 254 and
            // the address is always valid.
            string ip = "10.20.30." + Rnd.Next(1, 255);
            // LAN without DHCP is the mode in which the IP boxes are enabled and sent.
            Mode(form, true, false);
            SetAddress(form, "txtGPRSIP", ip);
            Ui.Click(form, "btnGPRSSave");
            Assert.Equal("GPRS Settings saved successfully.", Ui.Status(form));
            Assert.Equal(ip, Ui.Value(form, "NG;GPR;IP;"));
            Assert.Equal("1", Ui.Value(form, "NG;GPR;USELAN;"));

            // Put the form in the other mode with a different address, so the load must restore
            // both from the device.
            Mode(form, false, true);
            SetAddress(form, "txtGPRSIP", "1.1.1.1");
            Ui.Click(form, "btnGPRSLoad");
            Assert.Equal("GPRS Settings loaded successfully.", Ui.Status(form));
            Assert.Equal(ip, Address(form, "txtGPRSIP"));
            Assert.Equal(Ui.Value(form, "NG;GPR;APN;"), Text(form, "txtGPSAPN"));
            Assert.True(Ui.Get<RadioButton>(form, "radioButtonLAN").Checked);
            Assert.False(Ui.Get<CheckBox>(form, "checkBoxDHCP").Checked);
        }
    }

    [Fact]
    public void ModeEnablesTheInputsThatItSends()
    {
        // All sixteen address boxes: four parts each for the IP, the two DNS servers and the
        // gateway.
        string[] addresses = new[] { "txtGPRSIP", "txtGPRSDNS1", "txtGPRSDNS2", "txtGPRSgw" }
            .SelectMany(a => Enumerable.Range(1, 4).Select(i => a + i)).ToArray();
        string[] credentials = { "txtGPSAPN", "txtGPRSUser", "txtGPRSPassword" };
        using (MainForm form = Ui.Open())
        {
            // Distinct collapses the flags, so a one-element result means every named control is
            // in that state.
            Func<string[], bool[]> enabled = names => names.Select(n => Ui.Get<Control>(form, n).Enabled).Distinct().ToArray();

            Mode(form, true, false);
            Assert.Equal(new[] { true }, enabled(addresses));
            Assert.Equal(new[] { false }, enabled(credentials));
            Assert.True(Ui.Get<CheckBox>(form, "checkBoxDHCP").Enabled);

            // With DHCP on, the address boxes are disabled as well.
            Mode(form, true, true);
            Assert.Equal(new[] { false }, enabled(addresses));
            Assert.Equal(new[] { false }, enabled(credentials));

            // GPRS uses only the credentials, and DHCP cannot be changed in that mode even though
            // it stays checked.
            Mode(form, false, true);
            Assert.Equal(new[] { false }, enabled(addresses));
            Assert.Equal(new[] { true }, enabled(credentials));
            Assert.False(Ui.Get<CheckBox>(form, "checkBoxDHCP").Enabled);
        }
    }

    [Fact]
    public void HttpAddressSaveAndLoad()
    {
        using (MainForm form = Ui.OpenOnDevice())
        {
            // A random number in the name makes the saved address differ from the one held before.
            string address = "http://files.example/m" + Rnd.Next() + ".php";
            Ui.Get<TextBox>(form, "txtHTTPAddress").Text = address;
            Ui.Click(form, "btnHTTPSave");
            Assert.Equal("HTTP Settings saved successfully.", Ui.Status(form));
            Assert.Equal(address, Ui.Value(form, "NG;HTTP;address;"));

            // Clearing the box first makes the load, not leftover text, the source of the value.
            Ui.Get<TextBox>(form, "txtHTTPAddress").Text = "";
            Ui.Click(form, "btnHTTPLoad");
            Assert.Equal(address, Text(form, "txtHTTPAddress"));
        }
    }

    [Fact]
    public void RegistrationLoadsAndSavesInTwoSteps()
    {
        using (MainForm form = Ui.OpenOnDevice())
        {
            // Load fills the number and the key from fields 3 and 4 of the VAT reply, counting
            // from 0.
            Ui.Click(form, "btnLoadVat");
            string reply = Ui.Ask(form, "NG;VAT;");
            Assert.Equal(reply.Split(';')[3], Text(form, "txtVatNum"));
            Assert.Equal(reply.Split(';')[4], Text(form, "txtAesKey"));

            string vat = Rnd.Next(100000000, 999999999).ToString();
            // A key of 64 random hexadecimal digits.
            string key = string.Concat(Enumerable.Range(0, 64).Select(i => "0123456789abcdef"[Rnd.Next(16)]));
            Ui.Get<TextBox>(form, "txtVatNum").Text = vat;
            Ui.Get<TextBox>(form, "txtAesKey").Text = key;
            // Saving takes two clicks: the first only relabels the button to ask for confirmation,
            // and the second sends the values and restores the label.
            Ui.Click(form, "btnSaveVat");
            Assert.Equal("Confirm...", Text(form, "btnSaveVat"));
            Ui.Click(form, "btnSaveVat");
            Assert.Equal("Save", Text(form, "btnSaveVat"));
            Assert.Equal("Reg Settings saved successfully.", Ui.Status(form));

            Ui.Click(form, "btnLoadVat");
            Assert.Equal(vat, Text(form, "txtVatNum"));
            Assert.Equal(key, Text(form, "txtAesKey"));
        }
    }

    [Fact]
    public void LogRefreshListsTheDevicesEntries()
    {
        using (MainForm form = Ui.OpenOnDevice())
        {
            Ui.Click(form, "btnLogRefresh");
            // Each entry shows its position counting from 1, a dot, two spaces, a time, an
            // upper-case type name, a number and text, as TransformLog builds it.
            string[] log = Items(form, "lstLog");
            Assert.Equal(LogCount(form), log.Length);
            for (int i = 0; i < log.Length; i++)
                Assert.Matches("^" + (i + 1) + @"\.  \d\d:\d\d:\d\d [A-Z_]+ \d+ \S", log[i]);
        }
    }

    [Fact]
    public void PresetsFillTheirFields()
    {
        using (MainForm form = Ui.Open())
        {
            // Choosing another item first turns the second choice into a real change of selection,
            // so its fill runs even if that item was already selected.
            Ui.Get<ComboBox>(form, "cmbGPRSPresets").SelectedItem = "Mtel";
            Ui.Get<ComboBox>(form, "cmbGPRSPresets").SelectedItem = "Globul";
            // The first GPRS preset puts one value into APN, user and password and sets PAP
            // authentication.
            Assert.Equal(new[] { "globul", "globul", "globul", "PAP" },
                new[] { "txtGPSAPN", "txtGPRSUser", "txtGPRSPassword", "cmbGPRSAuthentication" }.Select(n => Text(form, n)));
            // The single HTTP preset and the single FTP preset each fill their address and login
            // fields.
            Ui.Get<ComboBox>(form, "cmbHTTPPresets").SelectedIndex = 0;
            Assert.Equal("http://files.example/m.php", Text(form, "txtHTTPAddress"));
            Ui.Get<ComboBox>(form, "cmbFTPPresets").SelectedIndex = 0;
            Assert.Equal(new[] { "files.example", "<FTP_USER>", "<FTP_PASSWORD>" },
                new[] { "txtFTPAddress", "txtFTPUser", "txtFTPPassword" }.Select(n => Text(form, n)));
        }
    }

    [Fact]
    public void DirectCommandAsTheFirstActionGetsTheDevicesReply()
    {
        using (MainForm form = Ui.OpenOnDevice())
        {
            TabControl tabs = Ui.Get<TabControl>(form, "tabctlSettings");
            // The hidden key chord adds the Direct tab as the fourth page.
            Ui.Key(form, Hidden | Keys.A);
            Assert.Equal("tabDirect", tabs.TabPages[3].Name);

            // As a user: the Direct tab selected, the command typed in its box and sent with Enter,
            // which leaves the focus in the box.
            tabs.SelectedIndex = 3;
            TextBox command = Ui.Get<TextBox>(form, "txtDirectCMD");
            command.Focus();
            command.Text = "NG;GPR;APN;";
            // Enter is delivered by calling the box's KeyDown handler directly; the log then holds
            // the command followed by the device's reply.
            Ui.Call(form, "txtDirectCMD_KeyDown", command, new KeyEventArgs(Keys.Enter));
            Assert.Equal(new[] { "NG;GPR;APN;", "00;GPR;APN;" + Ui.Value(form, "NG;GPR;APN;") + ";" }, Items(form, "lstDirectLog"));
            Assert.True(command.Focused);

            // Hidden from inside, the tab goes and another page is selected; shown again, it works.
            Ui.Key(form, Hidden | Keys.A);
            // DoEvents lets the removal of the tab and the new selection take effect before they
            // are checked.
            Application.DoEvents();
            Assert.Equal(3, tabs.TabPages.Count);
            Assert.InRange(tabs.SelectedIndex, 0, 2);
            // A third press brings the tab back, and the Send button then works as Enter did.
            Ui.Key(form, Hidden | Keys.A);
            command.Text = "NG;HTTP;address;";
            Ui.Click(form, "btnDirectSend");
            Assert.Equal("00;HTTP;address;" + Ui.Value(form, "NG;HTTP;address;") + ";", Items(form, "lstDirectLog").Last());

            // A reply longer than 256 bytes comes back whole.
            string address = "http://files.example/" + new string('a', 300) + ".php";
            // The NS command sets the address, and the device's reply must echo all of its more
            // than 300 characters.
            command.Text = "NS;HTTP;address;" + address + ";";
            Ui.Click(form, "btnDirectSend");
            Assert.Equal("00;HTTP;address;" + address + ";", Items(form, "lstDirectLog").Last());
        }
    }

    [Fact]
    public void InteractiveModeIsEntered()
    {
        using (MainForm form = Ui.OpenOnDevice())
        {
            // The timeout set here should reach the device and reappear in its log entry, which is
            // why 45 is checked below.
            Ui.Get<NumericUpDown>(form, "interactiveModeTimeout").Value = 45;
            Assert.Equal(new[] { "Successfully entered interactive mode" }, Ui.Boxes(() => Ui.Click(form, "btnInteractive")));
            Ui.Click(form, "btnLogRefresh");
            Assert.EndsWith("Interactive mode for 45 s", Items(form, "lstLog").Last());
        }
    }

    [Fact]
    public void FillPutsTheChosenProvidersSettingsInTheFields()
    {
        using (MainForm form = Ui.Open())
        {
            Assert.False(Ui.Get<Button>(form, "btnHack").Visible);
            Ui.Key(form, Hidden | Keys.H);
            // Clicking the button asks through a message box; answering OK fills the first
            // provider's APN, password and PAP authentication.
            Assert.Equal(new[] { "globul" }, Ui.Boxes(() => Ui.Click(form, "btnHack"), DialogResult.OK));
            Assert.Equal(new[] { "globul", "globul", "PAP" }, new[] { "txtGPSAPN", "txtGPRSPassword", "cmbGPRSAuthentication" }.Select(n => Text(form, n)));
            // Answering Cancel fills the second provider's values instead, with an empty user.
            Ui.Boxes(() => Ui.Click(form, "btnHack"), DialogResult.Cancel);
            Assert.Equal(new[] { "wap-gprs.mtel.bg", "" }, new[] { "txtGPSAPN", "txtGPRSUser" }.Select(n => Text(form, n)));
            // Either answer also fills the HTTP address, the FTP address and the remote port.
            Assert.Equal(new[] { "http://files.example/m.php", "files.example", "9999" },
                new[] { "txtHTTPAddress", "txtFTPAddress", "txtRemotePort" }.Select(n => Text(form, n)));
        }
    }

    [Fact]
    public void KeysSelectTabsAndMoveBetweenAddressBoxes()
    {
        using (MainForm form = Ui.Open())
        {
            TabControl tabs = Ui.Get<TabControl>(form, "tabctlSettings");
            // Alt with a digit selects the tab of that number, counting from 1, and the tab
            // control takes a height per tab: 290 for the third, 237 for the second.
            Ui.Key(form, Keys.Alt | Keys.D3);
            Assert.Equal(2, tabs.SelectedIndex);
            Assert.Equal(290, tabs.Height);
            Ui.Key(form, Keys.Alt | Keys.D2);
            Assert.Equal(237, tabs.Height);

            Mode(form, true, false);
            // The form's place on the screen has no say in where Enter moves.
            form.Left = 0;
            TextBox ip1 = Ui.Get<TextBox>(form, "txtGPRSIP1"), ip2 = Ui.Get<TextBox>(form, "txtGPRSIP2");
            ip1.Focus();
            // Enter moves to the next part of the address, and Ctrl+Left and Ctrl+Right move back
            // and forward.
            Ui.Call(form, "txtIP_KeyDown", ip1, new KeyEventArgs(Keys.Enter));
            Assert.True(ip2.Focused);
            Ui.Call(form, "txtIP_KeyDown", ip2, new KeyEventArgs(Keys.Control | Keys.Left));
            Assert.True(ip1.Focused);
            Ui.Call(form, "txtIP_KeyDown", ip1, new KeyEventArgs(Keys.Control | Keys.Right));
            Assert.True(ip2.Focused);

            ip1.Focus();
            ip1.Text = "";
            // Typing three digits fills a part, so the focus moves on to the next box by itself.
            Ui.Type(form, "192");
            Assert.Equal("192", ip1.Text);
            Assert.True(ip2.Focused);
        }
    }
}
