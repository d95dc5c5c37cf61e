/*
 * Checks the rules the jobs rest on: text framing and retries on the serial line, error code and
 * status texts, and reply parsing. It also covers the protocol class's command frames and XOR, log
 * lines, the settings file, IP validation, and the failure paths of GPRS, registration, direct
 * commands and a missing device. Private methods of MainForm are reached by name through Ui.Call.
 * FakeLine gives a serial line whose answers come from a function of each byte the form sends,
 * with null meaning no answer, and TextFrame builds the replies such a function returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GPRSControl;
using Normevio;
using Xunit;

/// <summary>The rules and error paths that the jobs rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Control bytes of the exchange, as the lines below use them: the form opens with ENQ, the
    /// device answers ACK, a frame ends with ETX, and NAK refuses a frame.
    /// </summary>
    const byte STX = 0x02, ETX = 0x03, ENQ = 0x05, ACK = 0x06, NAK = 0x15;
    static readonly Random Rnd = new Random();

    /// <summary>A text reply as the device frames it; wrong gives it a bad checksum.</summary>
    static byte[] TextFrame(string text, bool wrong)
    {
        // The body is the text followed by "/", and the frame is STX, body, two checksum digits
        // and ETX.
        byte[] body = Encoding.ASCII.GetBytes(text + "/");
        // The checksum is the low byte of the byte sum, modulo 100: for "A", the bytes 65 and 47
        // sum to 112, giving "12", and wrong turns it into "13".
        int sum = ((body.Sum(b => b) & 0xFF) % 100 + (wrong ? 1 : 0)) % 100;
        return new[] { STX }.Concat(body).Concat(Encoding.ASCII.GetBytes(sum.ToString("00"))).Concat(new[] { ETX }).ToArray();
    }

    [Fact]
    public void TextRequests_NakBadChecksumAndErrorStatus()
    {
        using (MainForm form = Ui.Open())
        {
            // A device that refuses every frame: the request gives up.
            using (FakeLine line = new FakeLine(b => b == ENQ ? new[] { ACK } : b == ETX ? new[] { NAK } : null))
            {
                // Every ETX is answered with NAK, so each attempt is refused until the form stops
                // trying and returns null.
                Ui.Choose(form, line.Path, "9600");
                Assert.Null(Ui.Ask(form, "NG;GPR;APN;"));
                Assert.Equal("No reply from device", Ui.Status(form));
            }

            // A reply with a bad checksum is refused with NAK and the resent one is taken.
            int naks = 0;
            // The first reply carries a bad checksum. The form's first NAK is answered with a good
            // frame and any later NAK gets nothing, so naks must end at 1.
            Func<byte, byte[]> device = b =>
            {
                if (b == ENQ) return new[] { ACK };
                if (b == ETX) return new[] { ACK }.Concat(TextFrame("00;GPR;APN;resent;", true)).ToArray();
                if (b == NAK && ++naks == 1) return TextFrame("00;GPR;APN;resent;", false);
                return null;
            };
            using (FakeLine line = new FakeLine(device))
            {
                Ui.Choose(form, line.Path, "9600");
                Assert.Equal("00;GPR;APN;resent;", Ui.Ask(form, "NG;GPR;APN;"));
                Assert.Equal(1, naks);
            }

            // An error status from the stand-in is shown as its err1 text.
            Ui.Choose(form, Ui.DevicePort, Ui.DeviceSpeed);
            // The device answers the unknown setting with status 06, and the status bar shows the
            // code with its err1 text.
            Assert.Null(Ui.Ask(form, "NG;GPR;NOPE;"));
            Assert.Equal("Error: 06 - The protocol command is not supported", Ui.Status(form));
        }
    }

    [Fact]
    public void ErrorCodes_MapToErr1AndErr100()
    {
        using (MainForm form = Ui.Open())
        {
            // err_text maps codes 1 to 43 to the err1 table and 100 to 158 to err100; codes just
            // outside either range, such as 0, 44, 99 and 159, give an empty string.
            Func<int, string> text = code => (string)Ui.Call(form, "err_text", code);
            Assert.Equal("The protocol command expects more fields", text(1));
            Assert.Equal("Battery error-or battery low", text(43));
            Assert.Equal("Larger Quantity Value than the one allowed ", text(100));
            Assert.Equal("Inactive Payment", text(158));
            Assert.Equal(new[] { "" }, new[] { 0, 44, 99, 159 }.Select(text).Distinct());
        }
    }

    [Fact]
    public void GetResponseSetting_ReadsTheValueAfterTheName()
    {
        using (MainForm form = Ui.Open())
        {
            // The value is the field after the name, ending at the next semicolon or at the end of
            // the reply; an absent name or an empty field gives an empty string.
            Func<string, string, string> get = (reply, name) => (string)Ui.Call(form, "GetResponseSetting", reply, name);
            Assert.Equal("internet", get("00;GPR;APN;internet;", "APN"));
            Assert.Equal("", get("00;HTTP;address;;", "address"));
            Assert.Equal("last", get("00;GPR;APN;last", "APN"));
            Assert.Equal("", get("00;GPR;APN;internet;", "user"));

            // A combo setting selects the item in the combo it is given.
            ComboBox speed = Ui.Get<ComboBox>(form, "cmbSpeed");
            speed.SelectedItem = "9600";
            // SetComboBoxString reads the named value from the reply and selects it in the given
            // combo, here 19200 replacing 9600.
            Ui.Call(form, "SetComboBoxString", speed, "00;X;speed;19200;", "speed");
            Assert.Equal("19200", speed.Text);
        }
    }

    [Fact]
    public void CommandReplies_AnalyzeResponseAndStatusTexts()
    {
        using (MainForm form = Ui.Open())
        {
            Func<byte[], bool> analyze = reply => form.AnalyzeResponse(reply);
            // Builds a command reply: ACK, the sequence byte 0x20, the two status characters, two
            // checksum digits and a newline.
            Func<char, char, byte[]> ack = (st1, st2) => new byte[] { ACK, 0x20, (byte)st1, (byte)st2, (byte)'0', (byte)'0', 10 };
            // An empty reply, a non-zero status and a reply cut to six bytes all fail; an STX
            // reply with data and status 00 passes.
            Assert.False(analyze(new byte[0]));
            Assert.True(analyze(ack('0', '0')));
            Assert.False(analyze(ack('7', '0')));
            Assert.False(analyze(ack('0', '0').Take(6).ToArray()));
            Assert.True(analyze(new byte[] { STX, 0x20, (byte)'0', (byte)'0', (byte)'x', (byte)'1', (byte)'2', 10 }));

            // Each status character can add a line: '7' and '3' give two reasons, '@' with '0'
            // gives the general error, characters outside the table add nothing, and status 00
            // shows no box at all.
            Assert.Equal(new[] { "Error has occured:\n - No such log entry\n - SIM PUK required" },
                Ui.Boxes(() => form.ShowResponseError(ack('7', '3'))));
            Assert.Equal(new[] { "Error has occured:\n - General error" }, Ui.Boxes(() => form.ShowResponseError(ack('@', '0'))));
            Assert.Equal(new[] { "Error has occured:" }, Ui.Boxes(() => form.ShowResponseError(ack('A', '/'))));
            Assert.Empty(Ui.Boxes(() => form.ShowResponseError(ack('0', '0'))));
        }
    }

    [Fact]
    public void NormevioProtocol_FramesRepliesAndXor()
    {
        NormevioProtocol proto = new NormevioProtocol();
        // A command frame is STX, a sequence byte, the command letter, the data, two checksum
        // digits and a newline; a new instance starts its sequence byte at 0x20.
        Assert.Equal(new byte[] { STX, 0x20, (byte)'G' }.Concat(Encoding.ASCII.GetBytes("LOG;1;40\n")),
            proto.CreateCommand(NormevioProtocol.CMD_GET, "LOG;1;"));
        // The sequence byte is the created count plus 0x20, so a count of 0x1F gives 0x3F.
        proto.m_CmdCreatedCount = 0x1F;
        Assert.Equal(0x3F, proto.CreateCommand(NormevioProtocol.CMD_SET, "")[1]);
        // A non-ASCII character is sent as one byte, here 0xE1, rather than as the two bytes UTF-8
        // would use.
        byte[] greek = proto.CreateCommand(NormevioProtocol.CMD_SET, "\u03b1");
        Assert.Equal(new byte[] { 0x20, (byte)'S', 0xE1 }, greek.Skip(1).Take(3));

        // The data of a reply lies between the four header bytes and the last three, which are two
        // checksum digits and the terminator, giving "a\nb" here. The strings form splits that
        // data at newlines, and an ACK reply without data gives an empty string.
        byte[] reply = new byte[] { STX, 0x20, (byte)'0', (byte)'0' }.Concat(Encoding.ASCII.GetBytes("a\nb12@")).ToArray();
        Assert.Equal("a\nb", proto.GetStringResponseData(reply));
        Assert.Equal(new[] { "a", "b" }, proto.GetStringsResponseData(reply));
        Assert.Equal("", proto.GetStringResponseData(new byte[] { ACK, 0x20, (byte)'0', (byte)'0', (byte)'1', (byte)'2', 10 }));

        byte[] buf = { 1, 2, 3, 4, 5 };
        // XOR starts at offset 3 and stops at the end of the buffer even though the length asks
        // for 10, cycling the key: 4 ^ 0xFF = 0xFB and 5 ^ 0x0F = 0x0A. The same call with false
        // restores the bytes, and an empty key makes the call return false.
        Assert.True(NormevioProtocol.EncryptDecrypt(buf, 3, 10, new byte[] { 0xFF, 0x0F }, true));
        Assert.Equal(new byte[] { 1, 2, 3, 0xFB, 0x0A }, buf);
        Assert.True(NormevioProtocol.EncryptDecrypt(buf, 3, 10, new byte[] { 0xFF, 0x0F }, false));
        Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, buf);
        Assert.False(NormevioProtocol.EncryptDecrypt(buf, 0, 5, new byte[0], false));
        // None of these calls leaves the static m_Encrypt flag on.
        Assert.False(NormevioProtocol.m_Encrypt);
    }

    [Fact]
    public void TransformLog_NamesTheTypeOrEndsTheLog()
    {
        using (MainForm form = Ui.Open())
        {
            // The second element receives the entry's type from TransformLog, so the arguments go
            // in an array that Ui.Call writes back into.
            object[] args = { "LOG;5;12:00:00;2;17;text", null };
            // Type 2 is named ERROR, an unknown type such as 9 is shown as its number, missing
            // trailing fields leave blanks, and an entry with too few fields gives an empty line
            // and type 0.
            Assert.Equal("5.  12:00:00 ERROR 17 text", Ui.Call(form, "TransformLog", args));
            Assert.Equal(2, args[1]);
            args = new object[] { "LOG;6;12:00:00;9;1;odd", null };
            Assert.Equal("6.  12:00:00 9 1 odd", Ui.Call(form, "TransformLog", args));
            args = new object[] { "LOG;8;12:00:00;2", null };
            Assert.Equal("8.  12:00:00 ERROR  ", Ui.Call(form, "TransformLog", args));
            args = new object[] { "LOG;7;x", null };
            Assert.Equal("", Ui.Call(form, "TransformLog", args));
            Assert.Equal(0, args[1]);
        }
    }

    [Fact]
    public void IniFile_MissingFileAndUpdates()
    {
        // A unique file in the temp folder, so the test never touches the program's own settings
        // file.
        string path = Path.Combine(Path.GetTempPath(), "gprs-" + Guid.NewGuid() + ".ini");
        try
        {
            IniFile ini = new IniFile();
            ini.SetPath(path);
            // Reading from a file that does not exist gives an empty string.
            Assert.Equal("", ini.IniReadValue("setup", "COMPort"));
            ini.IniWriteValue("setup", "COMPort", "3");
            ini.IniWriteValue("other", "x", "1");
            ini.IniWriteValue("setup", "COMPort", "4");
            ini.IniWriteValue("setup", "COMSpeed", "2");
            // Rewriting a key changes its line in place, and a new key joins the end of its own
            // section rather than the end of the file.
            Assert.Equal(new[] { "[setup]", "COMPort=4", "COMSpeed=2", "[other]", "x=1" }, File.ReadAllLines(path));
            // Section and key names match regardless of case, and a key is looked up only in its
            // own section.
            Assert.Equal("4", ini.IniReadValue("SETUP", "comport"));
            Assert.Equal("", ini.IniReadValue("other", "COMPort"));
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void ValidateIP_NeedsFourPartsOf0To255()
    {
        using (MainForm form = Ui.Open())
        {
            Func<string, bool> valid = ip => (bool)Ui.Call(form, "ValidateIP", ip);
            Assert.True(valid("192.168.0.1"));
            Assert.True(valid("0.0.0.255"));
            // Empty input, three or five parts, a part above 255, letters and an empty part are
            // all refused.
            Assert.Equal(new[] { false }, new[] { "", "1.2.3", "1.2.3.256", "a.b.c.d", "1.2.3.4.5", "1..3.4" }.Select(valid).Distinct());
        }
    }

    [Fact]
    public void GprsSave_SendsTheChosenModesFieldsAndFailsOnARejectedValue()
    {
        using (MainForm form = Ui.OpenOnDevice())
        {
            // Load first so the device's IP is known; in GPRS mode the save must send the APN but
            // leave that IP as it was.
            Ui.Click(form, "btnGPRSLoad");
            string ip = Ui.Value(form, "NG;GPR;IP;"), apn = "apn" + Rnd.Next();
            JobTests.Mode(form, false, false);
            JobTests.SetAddress(form, "txtGPRSIP", "9.9.9.9");
            Ui.Get<TextBox>(form, "txtGPSAPN").Text = apn;
            Ui.Click(form, "btnGPRSSave");
            Assert.Equal("GPRS Settings saved successfully.", Ui.Status(form));
            Assert.Equal(new[] { apn, ip, "0" }, new[] { "APN", "IP", "USELAN" }.Select(n => Ui.Value(form, "NG;GPR;" + n + ";")));

            // An incomplete address is sent empty.
            JobTests.Mode(form, true, false);
            // "8.8.." fills only two of the four boxes, and such an address reaches the device as
            // an empty value.
            JobTests.SetAddress(form, "txtGPRSDNS2", "8.8..");
            Ui.Click(form, "btnGPRSSave");
            Assert.Equal("", Ui.Value(form, "NG;GPR;DNS2;"));

            JobTests.Mode(form, false, false);
            // A semicolon splits the value into extra fields, so the device refuses it and the
            // save reports failure.
            Ui.Get<TextBox>(form, "txtGPSAPN").Text = "a;b";
            Ui.Click(form, "btnGPRSSave");
            Assert.Equal("GPRS Settings save failed!", Ui.Status(form));

            TextBox ip1 = Ui.Get<TextBox>(form, "txtGPRSIP1");
            ip1.Text = "300";
            // Leaving a box that holds a number above 255 shows a message and clears the box.
            Assert.Equal(new[] { "Invalid IP" }, Ui.Boxes(() => Ui.Call(form, "txtIP_Validating", ip1, new System.ComponentModel.CancelEventArgs())));
            Assert.Equal("", ip1.Text);
        }
    }

    [Fact]
    public void Registration_MalformedNumberIsRefusedWithTheDevicesErrorText()
    {
        using (MainForm form = Ui.OpenOnDevice())
        {
            Ui.Get<TextBox>(form, "txtVatNum").Text = "12AB";
            Ui.Get<TextBox>(form, "txtAesKey").Text = new string('a', 64);
            // Ui.Statuses gathers every status shown during the click: the device's error 04 text
            // comes first, the failure comes last, and the button is back to Save.
            var shown = Ui.Statuses(form, () => Ui.Click(form, "btnSaveVat"));
            Assert.Contains("Error: 04 - Check the protocol command fields", shown);
            Assert.Equal("Reg Settings save failed!", shown.Last());
            Assert.Equal("Save", Ui.Get<Button>(form, "btnSaveVat").Text);

            // A device with no number and key yet: both boxes stay empty.
            using (FakeLine line = new FakeLine(b => b == ENQ ? new[] { ACK } : b == ETX ? new[] { ACK }.Concat(TextFrame("00;VAT;SN0000000001;;;", false)).ToArray() : null))
            {
                // This line answers every ETX with a VAT reply whose number and key fields are
                // empty.
                Ui.Choose(form, line.Path, "9600");
                Ui.Click(form, "btnLoadVat");
                Assert.Equal(new[] { "", "" }, new[] { "txtVatNum", "txtAesKey" }.Select(n => Ui.Get<TextBox>(form, n).Text));
            }
        }
    }

    [Fact]
    public void DirectCommands_EmptyFileCopyClearAndMissingFile()
    {
        string file = Path.GetTempFileName();
        try
        {
            using (MainForm form = Ui.OpenOnDevice())
            {
                // Open the Direct tab; a click on Send with an empty command adds nothing to the
                // log.
                Ui.Key(form, Keys.Control | Keys.Alt | Keys.Shift | Keys.A);
                ListBox list = Ui.Get<ListBox>(form, "lstDirectLog");
                Ui.Click(form, "btnDirectSend");
                Assert.Empty(list.Items);

                // The blank line is skipped, the unknown "XX;" stops the run with an error box,
                // and the command after it is never sent.
                File.WriteAllLines(file, new[] { "NG;GPR;APN;", "", "XX;", "NG;GPR;user;" });
                Ui.Get<TextBox>(form, "txtDirectFile").Text = file;
                Assert.Equal(new[] { "Error has occured:\n - Unknown command" }, Ui.Boxes(() => Ui.Click(form, "btnDirectSendFile")));
                Assert.Equal(new[] { "NG;GPR;APN;", "00;GPR;APN;" + Ui.Value(form, "NG;GPR;APN;") + ";", "XX;" }, list.Items.Cast<string>());

                list.SetSelected(0, true);
                list.SetSelected(2, true);
                // Ctrl+C copies the selected lines, each ended by CR LF.
                Ui.Call(form, "lstDirectLog_KeyDown", list, new KeyEventArgs(Keys.Control | Keys.C));
                Assert.Equal("NG;GPR;APN;\r\nXX;\r\n", Clipboard.GetText());

                Ui.Click(form, "btnDirectClear");
                Assert.Empty(list.Items);

                Ui.Get<TextBox>(form, "txtDirectFile").Text = file + ".missing";
                // A path that does not exist is refused before anything is sent.
                Assert.Equal(new[] { "File does not exist." }, Ui.Boxes(() => Ui.Click(form, "btnDirectSendFile")));
            }
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void NoDevice_FindConnectInteractiveAndDirect()
    {
        using (MainForm form = Ui.Open())
        {
            const string hidden = "/dev/gprs-device-hidden";
            // Moving the device's path away makes the search find nothing, and finally moves it
            // back so later tests still see the device.
            File.Move(Ui.DevicePort, hidden);
            try
            {
                Assert.Equal(new[] { "Device not found." }, Ui.Boxes(() => Ui.Click(form, "btnFind")));
            }
            finally
            {
                File.Move(hidden, Ui.DevicePort);
            }

            // A line that never answers, so the connect fails with these statuses.
            using (FakeLine line = new FakeLine(b => null))
            {
                Ui.Choose(form, line.Path, "9600");
                var shown = Ui.Statuses(form, () => Ui.Click(form, "btnConnect"));
                Assert.Contains("Device missing or busy", shown);
                Assert.Equal("LOAD ERROR", shown.Last());
                // The failed load leaves the layout running: the status bar follows a taller window.
                form.Height += 60;
                Application.DoEvents();
                Assert.Equal(form.ClientSize.Height, Ui.Get<Control>(form, "statMain").Bottom);
                // Interactive mode and a direct command also fail, each with its own message box.
                Assert.Equal(new[] { "Error entering interactive mode" }, Ui.Boxes(() => Ui.Click(form, "btnInteractive")));

                Ui.Key(form, Keys.Control | Keys.Alt | Keys.Shift | Keys.A);
                Ui.Get<TextBox>(form, "txtDirectCMD").Text = "NG;GPR;APN;";
                Assert.Equal(new[] { "Error has occured:\n\tNo response from the printer." }, Ui.Boxes(() => Ui.Click(form, "btnDirectSend")));
            }
        }
    }
}
