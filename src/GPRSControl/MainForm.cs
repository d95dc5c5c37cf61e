/*
 * Configures a device on a serial port from a Windows Forms window. _sp_request does each exchange
 * in three steps. It wakes the device with CAN bytes and an ENQ/ACK handshake, sends an STX…ETX
 * frame ending in a two-digit decimal checksum, then reads a checksummed reply frame and answers
 * it with ACK or NAK. sp_request turns that numeric result and the reply's leading status
 * characters into a message. The Set*Setting helpers build "NS;" requests from control values,
 * while GetResponseSetting and the Set*Box helpers parse "name;value;" text back into controls.
 * Every _sp_request call reapplies the port name and speed from two combo boxes, whose selected
 * indexes are kept in an INI file.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Xml;
using Normevio;

namespace GPRSControl
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// ASCII control bytes of the protocol: STX and ETX bracket a frame, ENQ asks for
        /// attention, ACK and NAK accept or reject, and three CAN bytes precede each ENQ.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte ENQ = 0x05;
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;
        private const byte CAN = 0x18;
        /// <summary>
        /// Attempt limits for the three phases of _sp_request: the ENQ handshake, the
        /// acknowledgement of the sent frame, and reception of the reply frame.
        /// </summary>
        private const int ENQUIRE_RETRIES = 4;
        private const int FRAME_ACK_RETRIES = 5;
        private const int RECEIVE_FRAME_RETRIES = 5;
        /// <summary>
        /// Timeouts in whole seconds, passed to sio_wait, which builds a TimeSpan of that many
        /// seconds.
        /// </summary>
        private const int ENQ_ACK_TIMEOUT = 2;
        private const int FRAME_ACK_TIMEOUT = 1;
        private const int RECEIVE_STX_TIMEOUT = 1;
        private const int RECEIVE_FRAME_TIMEOUT = 1;
        // Максимална дължина на фрейма за данни, стандартно системайт използва до 2048
        private const int MAXFRAMELEN = 2048 + 1;

        /// <summary>
        /// Texts for device error codes 1 to 43, with index 0 left empty; err_text looks them up by
        /// the code parsed from a reply's first two characters.
        /// </summary>
        private string[] err1 = {
                                    "",
                                    "The protocol command expects more fields",
                                    "A protocol command field is longer than expected",
                                    "A protocol command filed is smaller than expected",	
                                    "Check the protocol command fields",			
                                    "Check the protocol command fields",			
                                    "The protocol command is not supported",
                                    "The PLU code doesn’t exist",
                                    "The DPT Code doesn’t exist",
                                    "Wrong VAT code",					
                                    "The Clerk’s index number doesn’t exist",
                                    "Wrong Clerk’s password",				
                                    "The payment code doesn’t exist",
                                    "The requested Fiscal record doesn’t exist",		
                                    "The requested Fiscal record type doesn’t exist",	
                                    "Printing type error",
                                    "The day is open, issue a Z- Report first",
                                    "Disconnect Jumpers first",
                                    "Wrong TIME, call SERVICE",
                                    "NOT USED",
                                    "A transaction is open, close the transaction first", 
                                    "Invalid Payment",
                                    "CASH IN/OUT transaction in progress",		
                                    "Wrong VAT rate",				
                                    "Price Error",					
                                    "The online communication of the ECR is ON",	
                                    "The ECR is busy, try again later",	
                                    "Invalid sales operation",
                                    "Invalid Discount/Markup type",
                                    "No more headers can be programmed",
                                    "A user’s report is open",
                                    "A user’s report is open",
                                    "The Fiscal Memory has no transactions",	
                                    "Discount/Markup index number error",
                                    "You can’t program any more PLUs",
                                    "Error in BMP Data",
                                    "The BMP index number doesn’t exist",
                                    "The category index number doesn’t exist",
                                    "NOT USED",
                                    "Error printing type",
                                    "NOT USED",
                                    "No more sales can be performed",
                                    "Keyboard error-or keyboard disconnected",
                                    "Battery error-or battery low"
        };

        /// <summary>
        /// Texts for device error codes 100 to 158, stored at index code - 100, so entry 0 belongs
        /// to code 100.
        /// </summary>
        private string[] err100 = {
                                      "Larger Quantity Value than the one allowed ",
                                      "Larger Sales Value than the one allowed.",
                                      "PLU does not exist.",
                                      "DPT does not exist.",
                                      "There is an open receipt",
                                      "There is an open CASH IN.",
                                      "There is an open CASH OUT.",
                                      "Negative VAT amount.",
                                      "No open receipt.",
                                      "No transactions in the receipt.",
                                      "Action is not allowed",
                                      "The total payment amount must be inserted first ",
                                      "Negative total is not allowed.",
                                      "Subtotal must be inserted first",
                                      "Change are not allowed",
                                      "There is an open receipt.",
                                      "There is an open CASH IN/OUT.",
                                      "There is not an open CASH IN.",
                                      "There is not an open CASH OUT.",
                                      "Wrong payment code.",
                                      "Wrong DPT code.",
                                      "Ticket’s decimal quantity is not allowed.",
                                      "No zero Discount/Markup is allowed.",
                                      "Discount/Markup limit is exceeded.",
                                      "No zero PLU/DPT sale is allowed.",
                                      "The DPT/PLU is not active.",
                                      "The maximum allowed receipt’s total is exceeded. ",
                                      "The maximum sales total is exceeded.",
                                      "Coupon discount in subtotal is not allowed.",
                                      "No more discount/markup is allowed, a sale must occur first.",
                                      "Wrong DATE-TIME Call Service.",
                                      "No negative VAT amount is allowed",
                                      "Subtotal must be pressed first before Discount/Markup.",
                                      "No Discount/Markup is allowed in Subtotal.",
                                      "There are no fiscal data for the requested period.",
                                      "The Discount/Markup is not active.",
                                      "Fiscal Memory is full",
                                      "There are no transactions.",
                                      "Clerk is not allowed to perform ths action",
                                      "No daily transactions",
                                      "Wrong DATE, call SERVICE",
                                      "Wrong TIME, call SERVICE",
                                      "Fiscal MEMORY disconnected",
                                      "There daily transactions, issue a Z report first",
                                      "Access only to SERVICE",
                                      "Paper End in Journal Station",
                                      "Paper End in Receipt Station",
                                      "Printer Head open",
                                      "Printer Disconnected",
                                      "Fiscal Memory Error",
                                      "You cannot program any more PLUs cause the PLU index number is exceeded",
                                      "You cannot program this Discount/Markup",
                                      "The Client Code does not exist",
                                      "You cannot program 2 different VAT rates to have the same value",
                                      "No sales are allowed after a ticket discount",
                                      "No more Headers can be programmed",
                                      "The PLUS must be zeroed first",
                                      "A Z READ must be issued first",
                                      "Inactive Payment"
        };

        /// <summary>
        /// Indexed by the first status digit of a command reply ('0' + code, 0..16). Entry 0 is
        /// no error.
        /// </summary>
        private string[] Status1 = {
                                    "",
                                    "Unknown command",
                                    "Wrong checksum",
                                    "Wrong sequence number",
                                    "Missing field",
                                    "Invalid field",
                                    "Field too long",
                                    "No such log entry",
                                    "Command not allowed now",
                                    "Wrong PIN",
                                    "PIN change failed",
                                    "Invalid value",
                                    "Settings not saved",
                                    "Memory error",
                                    "Device busy",
                                    "Timeout",
                                    "General error"
        };

        /// <summary>
        /// Indexed by the second status digit of a command reply: SIM, modem and network errors.
        /// </summary>
        private string[] Status2 = {
                                    "",
                                    "No SIM card",
                                    "SIM PIN required",
                                    "SIM PUK required",
                                    "SIM locked",
                                    "Wrong SIM PIN",
                                    "Modem not responding",
                                    "Modem error",
                                    "No network",
                                    "Network registration denied",
                                    "Weak signal",
                                    "GPRS attach failed",
                                    "PPP connection failed",
                                    "DNS error",
                                    "Server not reachable",
                                    "LAN cable disconnected",
                                    "Connection lost"
        };

        private XmlDocument m_Presets = new XmlDocument();

        /// <summary>
        /// The constructor points this at GprsControl.ini in the startup folder, and ReadSettings
        /// and SaveSettings keep the port and speed combo indexes there.
        /// </summary>
        private IniFile m_ini = new IniFile();
        /// <summary>
        /// Heights in pixels for tabctlSettings; the constructor applies entry 0.
        /// </summary>
        private int[] m_TabHeights =
        {
            83,
            237,
            290,
            130,
            125,
            172,
            240,
            300
        };
        private ParametersForm m_ParametersForm = new ParametersForm();
        public Normevio.NormevioProtocol m_Proto = new Normevio.NormevioProtocol();
        public Normevio.NormevioSerial m_Serial;
        private bool m_fiscalIDSet;
        private bool m_Advanced;
        /// <summary>
        /// True only between LongWaitStart and LongWaitEnd; while set, SendCommand advances
        /// progressMain one step per command.
        /// </summary>
        private bool m_Waiting;
        /// <summary>
        /// m_ExtGPRSDetect becomes true after the first UpdateSerialCalrevio call, so the port
        /// start and the external check run once. m_ExtGPRS holds that check's result and sets
        /// btnExternal.Enabled whenever a wait ends.
        /// </summary>
        private bool m_ExtGPRSDetect = false;
        private bool m_ExtGPRS = false;

        private String serv_file = "";
        private String reset_file = "";
        private String tax_file = "";
        private String turn_file = "";
        private String ej_file = "";
        private String cmd_file = "";
        public byte[] m_Response;

        private System.ComponentModel.IContainer components;
        private Panel pnlLog;
        private Panel pnlMain;
        private ListBox lstLog;
        private TabControl tabctlSettings;
        private TabPage tabGPRS;
        private TabPage tabFTP;
        private Label label1;
        private ComboBox cmbGPRSAuthentication;
        private Label label8;
        private TextBox txtGPRSTimeout;
        private Label label7;
        private Label label6;
        private Label label5;
        private TextBox txtGPRSIP1;
        private Label label4;
        private TextBox txtGPRSPassword;
        private Label label3;
        private TextBox txtGPRSUser;
        private Label label2;
        private TextBox txtGPSAPN;
        private TabPage tabConnection;
        private Label label10;
        private Label label9;
        private ComboBox cmbSpeed;
        private ComboBox cmbPort;
        private Button btnFind;
        private Button btnGPRSLoad;
        private Button btnGPRSSave;
        private TextBox txtFTPTimeout;
        private Label label11;
        private TextBox txtFTPRetryDelay;
        private Label label12;
        private TextBox txtFTPRetry;
        private Label label13;
        private TextBox txtFTPPassword;
        private Label label14;
        private TextBox txtFTPUser;
        private Label label15;
        private TextBox txtFTPAddress;
        private Label label16;
        private Button txtFTPLoad;
        private Button txtFTPSave;
        private TextBox txtFTPTurnPath;
        private Label label21;
        private TextBox txtFTPTaxPath;
        private Label label19;
        private TextBox txtFTPResetPath;
        private Label label18;
        private TextBox txtFTPSrvcPath;
        private Label label17;
        private TextBox txtFTPTurnCnt;
        private Label label28;
        private TextBox txtFTPRetailCnt;
        private Label label27;
        private TextBox txtFTPTaxCnt;
        private Label label26;
        private TextBox txtFTPResetCnt;
        private Label label25;
        private TextBox txtFTPSrvcCnt;
        private Label label23;
        private Label label24;
        private Button btnConnect;
        private StatusStrip statMain;
        private ToolStripProgressBar prgMain;
        private ToolStripStatusLabel lblMainStatus;
        private Panel pnlLogControls;
        private Button btnLogRefresh;
        private Label label29;
        private TabPage tabProtocol;
        private TextBox txtProtSerNumRsp;
        private Label label31;
        private TextBox txtProtSerNumReq;
        private Label label32;
        private TextBox txtProtFMNumRsp;
        private Label label33;
        private TextBox txtProtFMNumReq;
        private Label label34;
        private TextBox txtProtFMRsp;
        private Label label35;
        private TextBox txtProtFMReq;
        private Label label36;
        private Button btnProtoLoad;
        private Button btnProtoSave;
        private TextBox txtProtTaxNumRsp;
        private Label label30;
        private TextBox txtProtTaxNumReq;
        private Label label37;
        private TabPage tabLock;
        private CheckBox chkLOCKSim;
        private TextBox txtLOCKPin;
        private Label label40;
        private Button btnLOCKLoad;
        private Button btnLOCKSave;
        private TextBox txtLOCKNewPin;
        private Label label41;
        private Button btnHack;
        private TabControl m_hiddenTabs;
        private TextBox txtFTPEJPath;
        private Label label42;
        private TabPage tabRemote;
        private Label label48;
        private TextBox txtRemoteTimeout;
        private Label label49;
        private TextBox txtRemotePort;
        private Label label50;
        private TextBox txtRemoteAddress;
        private Label label51;
        private CheckBox chkRemoteReconnect;
        private Button btnRemoteLoad;
        private Button btnRemoteSave;
        private TextBox txtGPRSIP3;
        private Label label46;
        private TextBox txtGPRSIP2;
        private Label label45;
        private TextBox txtGPRSIP4;
        private Label label47;
        private TextBox txtGPRSDNS24;
        private Label label55;
        private TextBox txtGPRSDNS23;
        private Label label56;
        private TextBox txtGPRSDNS22;
        private Label label57;
        private TextBox txtGPRSDNS21;
        private TextBox txtGPRSDNS14;
        private Label label52;
        private TextBox txtGPRSDNS13;
        private Label label53;
        private TextBox txtGPRSDNS12;
        private Label label54;
        private TextBox txtGPRSDNS11;
        private TextBox txtFTPCmdPath;
        private Label label58;
        private Label label38;
        private Label label39;
        private CheckBox chkWAITSim;
        private TextBox txtPinType;
        private Label label60;
        private TextBox txtPinCount;
        private Label label59;
        private TabPage tabDirect;
        private TextBox txtDirectCMD;
        private Label label61;
        private Button btnDirectSend;
        private Panel pnlDirectTop;
        private ListBox lstDirectLog;
        private Label label62;
        private TextBox txtDirectFile;
        private Button btnDirectSendFile;
        private Button btnDirectBrowseFile;
        private Button btnDirectClear;
        private OpenFileDialog openFileDlg;
        private TabPage tabHTTP;
        private TextBox txtHTTPTimeout;
        private Label label63;
        private TextBox txtHTTPRetryDelay;
        private Label label64;
        private TextBox txtHTTPRetry;
        private Label label65;
        private TextBox txtHTTPAddress;
        private Label label66;
        private Button btnHTTPLoad;
        private Button btnHTTPSave;
        private Label label67;
        private ComboBox cmbGPRSPresets;
        private ComboBox cmbFTPPresets;
        private Label label68;
        private Button btnExternal;
        private ProgressBar progressMain;
        private Button btnLOCKRefresh;
        private ComboBox cmbHTTPPresets;
        private Label label69;
        private NumericUpDown interactiveModeTimeout;
        private Button btnInteractive;
        private Label label20;
        private TextBox txtGPRSgw4;
        private TextBox txtGPRSgw3;
        private TextBox txtGPRSgw2;
        private TextBox txtGPRSgw1;
        private Label label22;
        private RadioButton radioButtonGPRS;
        private RadioButton radioButtonLAN;
        private CheckBox checkBoxDHCP;
        private GroupBox groupBox1;
        private TextBox txtAesKey;
        private TextBox txtVatNum;
        private Label label43;
        private Label label44;
        private Button btnSaveVat;
        private Button btnLoadVat;


        public MainForm()
        {
            InitializeComponent();
            
            m_Serial = new Normevio.NormevioSerial();
          
            // Starts with the height of the first tab.
            tabctlSettings.Height = m_TabHeights[0];
            // Temporarely save Unused tabs for later
            SaveTabPage("tabProtocol");
            SaveTabPage("tabDirect");
            SaveTabPage("tabLock");
            SaveTabPage("tabFTP");
            SaveTabPage("tabRemote");
            
            // The INI path has to be set before SaveSettings runs, and FormClosing calls
            // SaveSettings.
            m_ini.SetPath(Application.StartupPath + "\\GprsControl.ini");

            // Fills the port list so that a saved port index has items to select.
            GetPortNames();
        }

        #region SERIAL

        // Записва байта value в сериалния порт
        private void sio_write(byte value)
        {
            m_Serial.SendSingleByte(value);
        }

        // Чете един байт от сериалния порт
        private byte sio_read()
        {
            return m_Serial.ReadSingleByte();
        }

        // Чака до timeout секунди за пристигане на данни в серийния порт.
        // ВЪЗВРЪЩА: 0 – има пристигнали данни, прочетете ги със sio_read();
        //  -2 - NO DEVICE 
        private int sio_wait(int timeout)
        {
            // The deadline lies timeout whole seconds ahead, so ENQ_ACK_TIMEOUT of 2 gives a
            // two-second wait.
            DateTime stop = DateTime.Now.Add(new TimeSpan(0, 0, timeout));
            do
            {
                // Returns as soon as at least one byte is buffered, without consuming it; the
                // caller reads it with sio_read.
                if (m_Serial.GetBytesToRead() > 0)
                {
                    return 0;
                }
                // Polls while pumping the message loop so the form keeps painting and handling
                // input. It also means UI events such as button clicks can run in the middle of an
                // exchange.
                Application.DoEvents();
            }
            while (DateTime.Now.CompareTo(stop) < 0);
            return -2;
        }

        #endregion

        #region LOW LEVEL

        // Прави усилие да изпрати заявка в пакет към файскалното устройство на COM порта.
        // Ако устройството не отговори с ACK или не врати пакет отговор, разчита, че няма устройство. 
        // Ако заявката е стандартен протоколен пакет, то изпраща в ответ към него ACK и очаква
        // отговор пакет или NAK за повторение на отговора.
        //
        //  КОДОВЕ: -1 - Серийният порт е излязъл от строя (изключен е USB кабела).
        //          -2 - NO DEVICE - В устройството няма операционна система.
        //          -3 - Няма отговор, устройството е заето.
        //          0 - добре.
        //          request е заявката, а reply e отговорът. request в кодова страница WIN1253.
        //
        private int _sp_request(String request, out String reply)
        {
            // Reapplies port name and speed from the combo boxes before every request, so a
            // changed selection takes effect on the next one.
            UpdateSerialCalrevio();
            reply = "";

            int i;
            // Each handshake attempt sends three CAN bytes, drops buffered input, spins until the
            // output buffer is empty, sends ENQ and waits ENQ_ACK_TIMEOUT seconds. Silence, or any
            // byte other than ACK, starts the next attempt.
            for (i = 0; i < ENQUIRE_RETRIES; i++)
            {
                sio_write(CAN);
                sio_write(CAN);
                sio_write(CAN);

                // Dropping input here keeps bytes left over from an earlier exchange from being
                // read as the answer to this ENQ.
                m_Serial.DiscardInBuff();

                while (m_Serial.GetBytesToWrite() > 0) { };
                sio_write(ENQ);
                int txStatus = sio_wait((ENQ_ACK_TIMEOUT));
                switch (txStatus)
                {
                    case -2:
                        continue; // device not connected
                    case -1://serial port error
                        throw new Exception("Timeout.");
                }
                if (sio_read() == ACK)
                    break;
                //Устройството прие няшо което не е ACK очакваме да приеме ACK пакета
            }
            // The index reaches the limit only if no attempt broke out on ACK.
            if (i == ENQUIRE_RETRIES)
            {
                return -2;
            }
            // The request is encoded as Windows code page 1253 bytes, and the reply is decoded
            // with the same code page.
            byte[] text = System.Text.Encoding.GetEncoding(1253).GetBytes(request);
            // The checksum starts with the separator byte 0x2F, which is sent after the text, and
            // adds every text byte. chkSum is a byte, so the sum wraps modulo 256 before the final
            // % 100. Example for "NS;": 47 + 78 + 83 + 59 = 267, which wraps to 11, and 11 % 100 =
            // 11.
            byte chkSum = (/* '/' или SI */ 0x2F);//47

            for (i = 0; i < text.Length; i++)
            {
                chkSum += text[i];
            }
            chkSum %= 100;
            int j;
            // The frame is STX, text, separator, two ASCII checksum digits, ETX. It is resent up
            // to FRAME_ACK_RETRIES times. A one-second silence, or any answer byte other than ACK
            // (NAK included), triggers a resend. If every attempt fails, the method returns -3.
            for (j = 0; j < FRAME_ACK_RETRIES; j++)
            {
                m_Serial.DiscardOutBuff();
                sio_write(STX);
                m_Serial.WriteMultipleBytes(text, text.Length);
                sio_write(/* '/' или SI */ 47);
                // Tens digit first, then units; a checksum of 11 is sent as 0x31 0x31.
                sio_write((byte)((chkSum) / 10 + /* '0' */ 0x30));
                sio_write((byte)((chkSum) % 10 + /* '0' */ 0x30));
                sio_write(ETX);
                int txStatus = sio_wait(FRAME_ACK_TIMEOUT);
                switch(txStatus)
                {
                    case -2:
                        continue; // device didn't reply
                    case -1:
                        return -1;//serial port error
                }
                if (sio_read() == ACK)//read ACK or NAK
                    break;
                
            }
            if (j == FRAME_ACK_RETRIES)
            {
                return -3;
            }
            // Reply frames use the same layout, and fullpacket collects the bytes between STX and
            // ETX.
            byte[] fullpacket;//buffer to receive full packet(STX, cmd, data, SI, BCC1, BCC2, ETX)
            i = 0;
            // i counts only failed reception attempts: an STX timeout, a frame that is too short,
            // or a checksum mismatch. Each sends NAK so the device repeats its reply. A timeout
            // inside a frame body also sends NAK, but it goes back to waiting for STX without
            // increasing i.
            while (i < RECEIVE_FRAME_RETRIES)
            {
                int rxStatus = sio_wait(RECEIVE_STX_TIMEOUT);
                switch(rxStatus)
                {
                    case -2:
                        sio_write(NAK);
                        i++;
                        continue;
                    case -1:
                        return -1;//serial error port
                }
                //get STX
                // A byte other than STX is skipped without using up one of the
                // RECEIVE_FRAME_RETRIES attempts.
                if (sio_read() != STX)
                    continue;
                fullpacket = new byte[MAXFRAMELEN];
                fullpacket[0] = 0;
                int count = 0;
                bool frameTimeout = false;
                // Reads until ETX and waits up to RECEIVE_FRAME_TIMEOUT seconds for each byte.
                // Bytes beyond MAXFRAMELEN - 1 are read and dropped, so an oversized frame is
                // truncated and its checksum is then checked on the truncated data.
                while (true)//get frame body
                {
                    int rxFrameStatus = sio_wait(RECEIVE_FRAME_TIMEOUT);
                    if (rxFrameStatus == -2)
                    {
                        sio_write(NAK);
                        frameTimeout = true;
                        break;
                    }
                    if (rxFrameStatus == -1)
                        return -1;
                    //get character
                    byte rxChar = sio_read();
                    if (rxChar == ETX)//isEtx
                    {
                        break;
                    }
                    if (count < (MAXFRAMELEN-1))
                    {
                        fullpacket[count] = rxChar;
                        count++;
                    }
                }
                if (frameTimeout)
                    continue;
                // count is at most MAXFRAMELEN - 1 here, so the terminator always fits in the
                // array.
                fullpacket[count] = 0;
                // A valid frame needs at least the separator and the two checksum digits.
                if (count < 3)//package is too short
                {
                    sio_write(NAK);
                }
                else
                {
                    // The last two bytes are ASCII digits; masking each with 0xF gives its value,
                    // so '4' '7' becomes 47.
                    chkSum = (byte)(((fullpacket[count - 2] & 0xF) * 10) + (fullpacket[count - 1] & 0xF));
                    int k;
                    byte bcc = 0;//BCC from data
                    // Sums the data together with the separator at count - 3, wrapping modulo 256
                    // as on the sending side, then compares modulo 100.
                    for (k = 0; k < count - 2; k++)
                    {
                        bcc += fullpacket[k];
                    }
                    if (chkSum != (bcc % 100))//wrong BCC
                    {
                        sio_write(NAK);
                    }
                    else
                    {
                        sio_write(ACK);
                        fullpacket[count - 3] = 0;
                        // The returned text leaves out the separator and the checksum digits.
                        // Example: body "00/43" has bcc 48 + 48 + 47 = 143, and 143 % 100 = 43
                        // matches, so with count 5 the reply is "00".
                        reply = System.Text.Encoding.GetEncoding(1253).GetString(fullpacket, 0, count - 3);
                        return 0;
                    }
                }
                i++;
            }
            // Every RECEIVE_FRAME_RETRIES attempt failed.
            return -3;//no answer
        }

        /// <summary>
        /// Codes 1 to 43 map to err1 and codes 100 to 158 to err100. Zero, negatives, 44 to 99 and
        /// anything above 158 give an empty text.
        /// </summary>
        private string err_text(int code)
        {
            if (code > 0 && code < 44)
                return err1[code];
            if (code >= 100 && code < 159)
                return err100[code - 100];
            return "";
        }

        /// <summary>
        /// Runs _sp_request and reports the outcome through ShowError. It returns true only when
        /// the reply is longer than three characters and begins with "00".
        /// </summary>
        private bool sp_request(string request, out string reply)
        {
            int txStatus = _sp_request(request, out reply);
            switch(txStatus)
            {
                case 0:
                    if (reply.Length > 3 && reply.Substring(0, 2) == "00")
                    {
                        ShowError("OK");
                        Application.DoEvents();
                        return true;
                    }
                    {
                        // Also reached when a reply of three or fewer characters starts with "00";
                        // that case is shown as error 00 with an empty description.
                        int err = 0;
                        // The two leading characters are parsed as hexadecimal, so "0A" becomes 10
                        // (the Clerk's index text) and "64" becomes 100, the first err100 entry.
                        // Text that does not parse leaves err at 0 and gives an empty description.
                        Int32.TryParse(reply.Substring(0, 2), System.Globalization.NumberStyles.HexNumber, null, out err);
                        ShowError(String.Format("Error: {0} - {1}", reply.Substring(0, 2), err_text(err) ));
                        break;
                    }
                case -1:
                    ShowError("Error");
                    break;
                case -2:
                    ShowError("Device missing or busy");
                    break;
                case -3:
                    ShowError("No reply from device");
                    break;
            }
            // Pumps messages so the status text is painted before returning.
            Application.DoEvents();
            return false;
        }
        #endregion

        #region CONTROL UI COMUNICATION

        /// <summary>
        /// SuspendLayout and ResumeLayout nest, so each StopRedraw needs a matching StartRedraw.
        /// </summary>
        private void StopRedraw()
        {
            this.SuspendLayout();
        }

        private void StartRedraw()
        {
            this.ResumeLayout();
        }

        /// <summary>
        /// Works only on the page's direct children; controls inside containers follow their
        /// container's Enabled state. A control that is already disabled gets Tag 4536 instead, so
        /// EnableControls leaves it off. That tag replaces any earlier Tag and is never cleared
        /// here, so the control keeps being skipped by later EnableControls calls until something
        /// resets its Tag.
        /// </summary>
        public void DisableControls(TabPage page)
        {
            int cnt = page.Controls.Count;
            for (int i=0; i<cnt; i++)
            {
                Control ctl = page.Controls[i];
                if (!ctl.Enabled)
                {
                    ctl.Tag = 4536;
                }
                else
                    ctl.Enabled = false;
            }
        }

        /// <summary>
        /// Enables every direct child except those tagged 4536. A null or non-int Tag makes the
        /// cast throw; the catch leaves num at 0, so such controls are enabled.
        /// </summary>
        public void EnableControls(TabPage page)
        {
            int cnt = page.Controls.Count;
            for (int i = 0; i < cnt; i++)
            {
                Control ctl = page.Controls[i];
                int num = 0;
                try
                {
                    num = (int)ctl.Tag;
                }
                catch { }
                if (num != 4536)
                {
                    ctl.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The short and long waits differ only in m_Waiting. Start and End each look up the page
        /// selected at the time of their call, so the selected tab must not change in between or
        /// another page gets re-enabled.
        /// </summary>
        public void ShortWaitStart(TabControl ctl)
        {
            TabPage page = ctl.TabPages[ctl.SelectedIndex];
            DisableControls(page);
            Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// After the page is restored, btnExternal.Enabled is set again from m_ExtGPRS, overriding
        /// what EnableControls did to it.
        /// </summary>
        public void ShortWaitEnd(TabControl ctl)
        {
            TabPage page = ctl.TabPages[ctl.SelectedIndex];
            EnableControls(page);
            Cursor = Cursors.Default;
            btnExternal.Enabled = m_ExtGPRS;

        }

        /// <summary>
        /// Setting m_Waiting makes each SendCommand advance progressMain.
        /// </summary>
        public void LongWaitStart(TabControl ctl)
        {
            TabPage page = ctl.TabPages[ctl.SelectedIndex];
            DisableControls(page);
            Cursor = Cursors.WaitCursor;
            m_Waiting = true;
        }

        public void LongWaitEnd(TabControl ctl)
        {
            TabPage page = ctl.TabPages[ctl.SelectedIndex];
            EnableControls(page);
            Cursor = Cursors.Default;
            m_Waiting = false;
            btnExternal.Enabled = m_ExtGPRS;
        }

        // gray out a tab
        private void DisableTabPage(String name)
        {

            // TabPages[name] looks a page up by its Name and gives null when it is absent, so
            // unknown names are ignored. The page is marked with Tag 555, which EnableTabPage sets
            // back to 0.
            if (tabctlSettings.TabPages[name] != null)
            {
                tabctlSettings.TabPages[name].ForeColor = Color.LightGray;
                tabctlSettings.TabPages[name].Tag = 555;
            }
        }

        // restore a grayed out tab
        private void EnableTabPage(String name)
        {
            if (tabctlSettings.TabPages[name] != null)
            {
                tabctlSettings.TabPages[name].ForeColor = Color.Black;
                tabctlSettings.TabPages[name].Tag = 0;
            }
        }

        // Remove unused tabs (for this device models) and save them for later
        private void SaveTabPage(String name)
        {
            if (tabctlSettings.TabPages[name] != null)
            {
                // Adding the page to another TabControl removes it from tabctlSettings, so this
                // moves the page instead of copying it. A selected page first hands the selection
                // to the first page: under Mono, moving a selected page that holds the focus
                // otherwise enters the tab control while its selection still points at that page.
                if (tabctlSettings.SelectedTab == tabctlSettings.TabPages[name])
                    tabctlSettings.SelectedIndex = 0;
                m_hiddenTabs.TabPages.Add(tabctlSettings.TabPages[name]);
            }
        }
        //restore removed tabs
        private void LoadTabPage(String name)
        {
            // A restored page is appended after the last page of tabctlSettings, not put back at
            // its former position.
            if (m_hiddenTabs.TabPages[name]!=null)
            {
                tabctlSettings.TabPages.Add(m_hiddenTabs.TabPages[name]);
            }
        }
        #endregion

        #region SERIAL

        /// <summary>
        /// Adds the names in reverse of the order m_Serial returns. ReadSettings and SaveSettings
        /// store the list index, so this order decides which port a saved index means.
        /// </summary>
        private void GetPortNames()
        {
            cmbPort.Items.Clear();
            String[] Names = m_Serial.GetPortNames();
            for (int i = Names.Length - 1; i >= 0; i--)
            {
                cmbPort.Items.Add( Names[i]);
            }
        }
        #endregion

        #region PARAMETERS
        /// <summary>
        /// A missing or non-numeric value parses as 0 and selects the first item. An index outside
        /// the list makes SelectedIndex throw; that exception is ignored and the previous selection
        /// stays.
        /// </summary>
        protected void ReadSettings()
        {

            int i = 0;
            String value = "";

            value = m_ini.IniReadValue("setup", "COMPort");
            int.TryParse(value, out i);
            try
            {
                cmbPort.SelectedIndex = i;
            }
            catch
            {
            }
            value = m_ini.IniReadValue("setup", "COMSpeed");
            int.TryParse(value, out i);
            try
            {
                cmbSpeed.SelectedIndex = i;
            }
            catch
            {
            }

            // Writing back at once leaves the file holding the indexes actually selected, which is
            // -1 for a list with nothing selected.
            SaveSettings();

        }

        protected void SaveSettings()
        {
            // Stores indexes, not names or speeds, so a port list in a different order on the next
            // start selects a different port.
            m_ini.IniWriteValue("setup", "COMSpeed", cmbSpeed.SelectedIndex.ToString());
            m_ini.IniWriteValue("setup", "COMPort", cmbPort.SelectedIndex.ToString());
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSettings();
        }
        #endregion
        /// <summary>
        /// Selects the first item equal to PortName; with no match the selection is unchanged.
        /// </summary>
        private void UpdatePort(string PortName)
        {
            for (int i = 0; i < cmbPort.Items.Count; i++)
            {
                if (cmbPort.Items[i].Equals(PortName))
                {
                    cmbPort.SelectedIndex = i;
                    return;
                }
            }
        }
        private bool DetectExternalGPRS()
        {
            return false;
        }

        /// <summary>
        /// Closes the port, then takes its name from cmbPort.Text and its speed from cmbSpeed.Text;
        /// Int32.Parse throws if the speed text is not a number. StartCommunication and
        /// DetectExternalGPRS run only on the first call, and later calls only close and
        /// reconfigure the port. DetectExternalGPRS returns false, so m_ExtGPRS stays false and
        /// every wait end leaves btnExternal disabled.
        /// </summary>
        private void UpdateSerialCalrevio()
        {
            m_Serial.Close();
            m_Serial.PortName = cmbPort.Text;
            m_Serial.BaudRate = Int32.Parse(cmbSpeed.Text);
            if (!m_ExtGPRSDetect)
            {
                m_Serial.StartCommunication();
                m_ExtGPRS = this.DetectExternalGPRS();
                m_ExtGPRSDetect = true;
            }
        }

        private void UpdateSerial()
        {
            UpdateSerialCalrevio();
        }
        /// <summary>
        /// Compares each item with speed.ToString(), so cmbSpeed items must be strings such as
        /// "9600"; with no match the selection is unchanged.
        /// </summary>
        private void UpdateSpeed(int speed)
        {
            for (int i = 0; i < cmbSpeed.Items.Count; i++)
            {
                if (cmbSpeed.Items[i].Equals(speed.ToString()))
                {
                    cmbSpeed.SelectedIndex = i;
                    return;
                }
            }

        }
        /// <summary>
        /// The search runs with the page disabled. On success, the port name and speed are read
        /// back from m_Serial into the combo boxes, and later requests use them because _sp_request
        /// reapplies the combo values.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            ResetDevice();
            LongWaitStart(tabctlSettings);
            bool boolRes = m_Serial.FindDeviceAuto(null, null);
            if(boolRes)
            {
                UpdatePort(m_Serial.PortName);
                UpdateSpeed(m_Serial.BaudRate);
            }
            else
                MessageBox.Show("Device not found.");

    
            LongWaitEnd(tabctlSettings);
        }
        #region GPRS LOAD & SAVE
        public void ReceivedHandler(
                    object sender,
                    SerialDataReceivedEventArgs e)
        {
           
           
        }

        /// <summary>
        /// Returns the text after the first occurrence of setting in src, cut at the next ';'. One
        /// ';' right after the name is skipped, so the name works with or without it: in
        /// "APN;internet;USER;x;", both "APN" and "APN;" give "internet". A value with no later ';'
        /// runs to the end of src, and a name that is not found gives "". The match is a plain
        /// substring search, so a name that also appears earlier inside another key or value
        /// matches there.
        /// </summary>
        private String GetResponseSetting(String src, String setting)
        {
            int idx = src.IndexOf(setting);
            if (idx == -1) { src = ""; } else
            {
                idx = idx + setting.Length;
                if (idx > 0)
                {
                    src = src.Substring(idx);
                  
                    idx = src.IndexOf(';');
                    if (idx == 0)
                    {
                        idx += 1;
                        src = src.Substring(idx);
                        idx = src.IndexOf(';');
                        if (idx > -1)
                        {
                            src = src.Substring(0, idx);
                        }
                    }
                       else 
                    if (idx > 0)
                    {
                        src = src.Substring(0, idx);
                    }
                }
            }
            return src;
        }

        /// <summary>
        /// Selects the item whose string equals the parsed value. With no match, or with items that
        /// are not strings, the selection stays as it was.
        /// </summary>
        private void SetComboBoxString(ComboBox box, String Response, String setting)
        {
            String res = GetResponseSetting(Response, setting);

            for (int i = 0; i < box.Items.Count; i++)
            {
                string s = box.Items[i] as string;
                if (s == res)
                {
                    box.SelectedIndex = i;
                    return;
                }
            }
        }

        private void SetTextBoxString(TextBox box, String Response, String setting)
        {
            box.Text = GetResponseSetting(Response, setting);
        }

        private void SetTextBoxIP(String Response, String setting, TextBox box1, TextBox box2, TextBox box3, TextBox box4)
        {
            String res = GetResponseSetting(Response, setting);

            String[] result;
            if (res.Contains("."))
            {
                result = res.Split('.');
            }
            else if (res.Contains(":"))
            {
                result = res.Split(':');
            }
            else { return; }
            if (result.Length == 4)
            {
                if (ValidateIPPart(result[0]))
                {
                    box1.Text = result[0];
                }
                if (ValidateIPPart(result[1]))
                {
                    box2.Text = result[1];
                }
                if (ValidateIPPart(result[2]))
                {
                    box3.Text = result[2];
                }
                if (ValidateIPPart(result[3]))
                {
                    box4.Text = result[3];
                }
            }
        }

        /// <summary>
        /// Any positive integer checks the box; zero, negatives, and empty or non-numeric text
        /// clear it.
        /// </summary>
        private void SetChkBox(CheckBox box, String Response, String setting)
        {
            String res = GetResponseSetting(Response, setting);
            int val = 0;
            Int32.TryParse(res, out val);
            if (val > 0)
            {
                box.Checked = true;
            }
            else
            {
                box.Checked = false;
            }
        }

        /// <summary>
        /// A missing or non-numeric value is shown as "0".
        /// </summary>
        private void SetTextBoxInt(TextBox box, String Response, String setting)
        {
            String res = GetResponseSetting(Response, setting);
            int val = 0;
            Int32.TryParse(res, out val);
            box.Text = val.ToString();
        }

        /// <summary>
        /// A missing or non-numeric value gives 0.
        /// </summary>
        private int GetIntegerFromResponse(String Response, String setting)
        {
            String res = GetResponseSetting(Response, setting);
            int val = 0;
            Int32.TryParse(res, out val);
            return val;
        }

        // Показва съобщения за грешки на комуникационной среда 
        public void ShowResponseError(byte[] Response)
        {
            // Takes two ASCII status characters at offsets 2 and 3 and subtracts '0' from each to
            // index Status1 and Status2. '0' to '9' give 0 to 9, and ':' to '@' give 10 to 16.
            // Characters outside that range count as 0 and add no line, so only the heading may
            // appear. Example: '2' and '8' show "Wrong checksum" and "No network".
            if (4 > Response.Length)
                return;
            if (Response[2] == '0' && Response[3] == '0')
                return;
            int i = Response[2] - '0';
            if ((0 > i) || (i > 16))
                i = 0;
            int j = Response[3] - '0';
            if ((0 > j) || (j > 16))
                j = 0;

            String txt = "Error has occured:";
            if (i > 0)
            {
                txt += "\n - " + Status1[i];
            }
            if (j > 0)
            {
                txt += "\n - " + Status2[j];
            }
            MessageBox.Show(txt);
        }

        // Проверява за грешка в отговора, която може да е сложена в STATUS кодовете
        public bool AnalyzeResponse(byte[] Response)
        {
            // Проверява дали е приет отговор
            if (Response.Length == 0)
                return false;

            // Проверява специални случаи на ACK
            if (Response[0] == ACK)
            {
                // A response starting with ACK passes only if it is exactly seven bytes with '0'
                // at offsets 2 and 3. Any other non-empty response passes unchecked.
                if (Response.Length != 7)
                    return false;
                if (Response[2] != '0' || Response[3] != '0')
                {
                    return false;
                }
            }
            return true;
        }

        public byte[] SendCommand(byte[] CMD, byte end_byte)
        {
            // Sends through m_Serial.SendCommand and not through _sp_request's framing, and
            // returns its result unchanged.
            byte[] rval = m_Serial.SendCommand(CMD, end_byte);

            if (m_Waiting) progressMain.PerformStep();
            return rval;
        }

        public bool SetStringSetting(string setting, string value)
        {
            // Appends ';' to the name when missing so the request reads "NS;name;value;"; "APN"
            // and "internet" give "NS;APN;internet;". An empty name gets no ';' and produces
            // "NS;internet;". The reply text is dropped, and only sp_request's success flag is
            // returned.
            if (setting.Length > 0 && setting[setting.Length-1] != ';')
            {
                setting += ';';
            }
            string text = "";

            // Create the request

            string Response = "";
            text += "NS;";
            text += setting;
            text += value;
            text += ";";
            return sp_request(text, out Response);
        }

        private bool SetStringSetting(string setting, TextBox box)
        {
            return SetStringSetting(setting, box.Text);
        }

        private bool SetIPSetting(string setting, TextBox box1, TextBox box2, TextBox box3, TextBox box4)
        {
            // Joins the four boxes with dots. If ValidateIP rejects the result, an empty value is
            // sent instead, producing "NS;name;;".
            String IP = box1.Text + "." + box2.Text + "." + box3.Text + "." + box4.Text;
            if (!ValidateIP(IP))
            {
                IP = "";
            }
            return SetStringSetting(setting, IP);
        }

        private bool SetStringSetting(string setting, ComboBox box)
        {
            return SetStringSetting(setting, box.Text);
        }

        /// <summary>
        /// Unlike SetStringSetting, this uses the name exactly as given, so callers must include
        /// its trailing ';'. A checked box sends "1" and an unchecked one sends "0".
        /// </summary>
        private bool SetChkIntSetting(string setting, CheckBox box)
        {
            string value = (box.Checked) ? "1" : "0";
            string text = "";
            string Response = "";
            // Create the request
            text += "NS;";
            text += setting;
            text += value;
            text += ";";
            return sp_request(text, out Response);
        }

        /// <summary>
        /// Also uses the name as given. Box text that is not an integer is sent as 0, so "abc"
        /// under "X;" becomes "NS;X;0;".
        /// </summary>
        private bool SetIntSetting(string setting, TextBox box)
        {
            int i = 0;
            Int32.TryParse(box.Text, out i);
            string text = "";
            string Response = "";
            // Create the request
            text += "NS;";
            text += setting;
            text += i.ToString();
            text += ";";
            return sp_request(text, out Response);
        }
        #endregion

    }
}
