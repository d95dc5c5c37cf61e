/*
 * Drives one serial port for a request/reply device link. It probes the known ports and baud rates
 * for a responding device, sends command frames, collects the replies and optionally decrypts them
 * through NormevioProtocol. Each exchange closes the port, reopens it, writes, then polls
 * BytesToRead in a loop that pumps Windows Forms messages with Application.DoEvents. The polling
 * loops share m_ReadBuffer, m_ReadBytes and m_Continue with a System.Timers.Timer. StartRead arms
 * the timer and clears the count, and EndRead clears m_Continue to stop the loop; it is reached
 * from the timer, from a serial error or when the end byte arrives. These fields belong to the
 * instance, so overlapping exchanges on one instance would share one buffer and one stop flag.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Normevio
{
    public class NormevioSerial
    {
        /// <summary>
        /// Milliseconds. StartRead also falls back to this value when it is given a zero or
        /// negative timeout.
        /// </summary>
        public static int SERIAL_TIMEOUT = 1000;
        public static int SERIAL_LONG_TIMEOUT = 6000;

        /// <summary>
        /// FindDevice and FindDeviceAuto try these rates in this order, slowest first, and keep the
        /// first rate that gets a matching reply.
        /// </summary>
        private int[] m_Speeds = new int[] { 9600, 19200, 38400, 57600, 115200 };

        /// <summary>
        /// BaudRate and PortName read and write the underlying SerialPort directly. SerialPort
        /// rejects a PortName change while the port is open, so set it between exchanges.
        /// </summary>
        public int BaudRate
        {
            get
            {
                return m_Port.BaudRate;
            }
            set
            {
                m_Port.BaudRate = value;
            }
        }

        public string PortName
        {
            get
            {
                return m_Port.PortName;
            }
            set
            {
                m_Port.PortName = value;
            }
        }

        private System.IO.Ports.SerialPort m_Port;
        /// <summary>
        /// Starts at 256 bytes and doubles whenever a reply fills it. It never shrinks, so
        /// SendCommand's zeroing runs over the grown length.
        /// </summary>
        private byte[] m_ReadBuffer = new byte[256];
        /// <summary>
        /// Number of valid bytes in m_ReadBuffer from the latest read. StartRead resets it to zero.
        /// </summary>
        private int m_ReadBytes;
        /// <summary>
        /// Elapsed fires on a thread-pool thread. It reaches EndRead there, and EndRead clears
        /// m_Continue for the loop running on the calling thread.
        /// </summary>
        private System.Timers.Timer m_Timer = new System.Timers.Timer();
        private bool m_Continue;
        /// <summary>
        /// Milliseconds that SendCommand and StartStopComm wait for a reply. A value of zero or
        /// less falls back to SERIAL_TIMEOUT.
        /// </summary>
        public int Timeout = SERIAL_TIMEOUT;

        /// <summary>
        /// The port keeps SerialPort's default name and rate until PortName and BaudRate are set.
        /// </summary>
        public NormevioSerial()
        {
            m_Port = new System.IO.Ports.SerialPort();
        }

        public NormevioSerial(String PortName, int baudRate)
        {
            m_Port = new System.IO.Ports.SerialPort();
            m_Port.PortName = PortName;
            m_Port.BaudRate = baudRate;
            Timeout = SERIAL_TIMEOUT;
        }       

        public string[] GetPortNames()
        {
            return (SerialPort.GetPortNames());
        }

        /// <summary>
        /// Ends the current polling loop when the timer interval runs out, so the caller returns
        /// whatever bytes arrived by then.
        /// </summary>
        public void TimeoutHandler(System.Object source, System.Timers.ElapsedEventArgs e)
        {
            EndRead();
        }

        /// <summary>
        /// StartRead(0) arms the timer for 1000 ms. Stopping the timer before setting Interval
        /// restarts the countdown from the full value. Each caller shown later calls EndRead, which
        /// removes the handler added here.
        /// </summary>
        protected void StartRead(int timeout)
        {
            if (0 >= timeout)
            {
                timeout = SERIAL_TIMEOUT;
            }

            m_Continue = true;
            m_ReadBytes = 0;
            m_Timer.Stop();
            m_Timer.Interval = timeout;
            m_Timer.Start();
            m_Timer.Elapsed += this.TimeoutHandler;
        }

        /// <summary>
        /// A second call only removes a handler that is not attached and stops a stopped timer, so
        /// it changes nothing. SendCommand relies on this after its loop.
        /// </summary>
        protected void EndRead()
        {
            m_Continue = false;
            m_Timer.Elapsed -= this.TimeoutHandler;
            m_Timer.Stop();
        }

        /// <summary>
        /// Reads for a fixed 50 ms window that starts when the call starts. The window does not
        /// stretch while bytes keep arriving. Returns the byte count, and the bytes sit in
        /// m_ReadBuffer.
        /// </summary>
        protected int Read()
        {
            this.StartRead(50);
            while (m_Continue == true)
            {
                Application.DoEvents();
                if (m_Port.BytesToRead > 0)
                {
                    // BytesToRead is re-read on every iteration while i grows. With 3 bytes
                    // waiting, the loop reads two and leaves one, and the next pass of the while
                    // loop picks it up.
                    for (int i = 0; i < m_Port.BytesToRead; i++)
                    {
                        // The 257th byte grows the buffer from 256 to 512.
                        if (m_ReadBytes == m_ReadBuffer.Length)
                        {
                            Array.Resize(ref m_ReadBuffer, m_ReadBytes * 2);
                        }
                        m_ReadBuffer[m_ReadBytes++] = (byte)m_Port.ReadByte();
                    }
                }
            }

            return m_ReadBytes;
        }

        /// <summary>
        /// Checks only the first len bytes. Both arrays must hold at least len bytes, which
        /// QueryDevice ensures by matching the lengths first.
        /// </summary>
        protected bool Compare(byte[] query, byte[] answer, int len)
        {
            for (int i = 0; i < len; i++)
            {
                if (query[i] != answer[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// timeout is in seconds because it is passed as the seconds of a TimeSpan. Returns 0 as
        /// soon as any byte is waiting, without reading it, and -2 when the time runs out.
        /// </summary>
        private int sio_wait(int timeout)
        {
            System.DateTime expire = System.DateTime.Now.Add(new System.TimeSpan(0, 0, timeout));
            do
            {
                if (m_Port.BytesToRead > 0)
                {
                    return (0);
                }
                Application.DoEvents();
            } while (System.DateTime.Now.CompareTo(expire) < 0);

            //timeout
            return (-2);
        }

        /// <summary>
        /// Uses the current PortName and BaudRate. Succeeds only if the single byte read after the
        /// fourth 0x18 is 0x04 and arrives within the 100 ms ReadTimeout. A timeout or any other
        /// exception yields false, and the port is closed on every path.
        /// </summary>
        protected bool QueryDeviceAuto()
        {
            byte answerByte = 0x00;

            if (m_Port.IsOpen)
            {
                m_Port.Close();
            }

            m_Port.WriteTimeout = 70;
            m_Port.ReadTimeout = 100;

            try
            {
                m_Port.Open();

                m_Port.Write(new byte[] { 0x18 }, 0, 1);
                m_Port.Write(new byte[] { 0x18 }, 0, 1);
                m_Port.Write(new byte[] { 0x18 }, 0, 1);
                // Drops the input received so far, so ReadByte only sees bytes that arrive after
                // this point.
                m_Port.DiscardInBuffer();
                while (m_Port.BytesToWrite > 0) ;
                // The busy loop above spins until the driver has sent the first three bytes, and
                // only then does the last one go out.
                m_Port.Write(new byte[] { 0x18 }, 0, 1);

                answerByte = (byte)m_Port.ReadByte();

                if (answerByte != 0x04)
                {
                    m_Port.Close();

                    return false;
                }

                m_Port.Close();
            }
            catch (Exception)
            {
                if (m_Port.IsOpen)
                {
                    m_Port.Close();
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the query and gathers a 50 ms reply through Read. The result is true only when
        /// the reply length equals answer.Length and every byte matches. A 4-byte reply to a 3-byte
        /// expected answer fails even if its prefix matches.
        /// </summary>
        protected bool QueryDevice(byte[] query, byte[] answer)
        {
            if (m_Port.IsOpen)
            {
                m_Port.Close();
            }

            m_Port.ReadTimeout = 10;
            m_Port.ReceivedBytesThreshold = 1;

            try
            {
                m_Port.Open();
                m_Port.Write(query, 0, query.Length);
            }
            catch
            {
                if (m_Port.IsOpen)
                {
                    m_Port.Close();
                }

                return false;
            }

            int length = this.Read();
            // The port is closed before the comparison, so the next exchange starts from a closed
            // port.
            m_Port.Close();

            if ((length == answer.Length) && Compare(answer, m_ReadBuffer, length))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Opens each port only to check that it can be opened, then lets QueryDeviceAuto close and
        /// reopen it at each speed. On success it returns with PortName and BaudRate left at the
        /// pair that answered and the port closed. On failure they keep the values from the last
        /// attempt.
        /// </summary>
        public bool FindDeviceAuto(byte[] query, byte[] answer)
        {
            bool found = false;

            if (m_Port.IsOpen)
            {
                m_Port.Close();
            }

            String[] portNames = SerialPort.GetPortNames();

            foreach (string portName in portNames)
            {
                m_Port.PortName = portName;
                try
                {
                    m_Port.Open();
                }
                catch (Exception)
                {
                    if (m_Port.IsOpen)
                    {
                        m_Port.Close();
                    }
                    continue;
                }

                foreach (int baudRate in m_Speeds)
                {
                    Application.DoEvents();

                    m_Port.BaudRate = baudRate;

                    found = QueryDeviceAuto();
                    if (found)
                    {
                        return found;
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Same port and speed scan as FindDeviceAuto, but each attempt is judged by QueryDevice
        /// against the given query and answer.
        /// </summary>
        public bool FindDevice(byte[] query, byte[] answer)
        {
            if (m_Port.IsOpen)
            {
                m_Port.Close();
            }

            String[] portNames = SerialPort.GetPortNames();

            foreach (string portName in portNames)
            {
                m_Port.PortName = portName;
                try
                {
                    m_Port.Open();
                }
                catch (Exception)
                {
                    if (m_Port.IsOpen)
                    {
                        m_Port.Close();
                    }
                    continue;
                }

                foreach (int baudRate in m_Speeds)
                {
                    Application.DoEvents();

                    m_Port.BaudRate = baudRate;

                    if (QueryDevice(query, answer))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// SerialPort raises ErrorReceived on a secondary thread. Ending the read here makes the
        /// polling loop in SendCommand or StartStopComm return early.
        /// </summary>
        public void ErrorReceivedHandler(object sender, SerialErrorReceivedEventArgs e)
        {
            EndRead();
        }

        public void Close()
        {
            if (m_Port.IsOpen)
            {
                m_Port.Close();
            }
        }

        /// <summary>
        /// Opens the port only when needed and leaves it open for ReadSingleByte and the other raw
        /// helpers. SendCommand and the probes close and reopen it regardless.
        /// </summary>
        public void SendSingleByte(byte val)
        {
            if (!m_Port.IsOpen)
            {
                m_Port.Open();
            }

            m_Port.Write(new byte[] { val }, 0 , 1);
        }

        /// <summary>
        /// Blocks until a byte arrives or the last ReadTimeout set elapses, and then throws
        /// TimeoutException. That timeout is 500 ms after SendCommand, 100 ms after QueryDeviceAuto
        /// and 10 ms after QueryDevice.
        /// </summary>
        public Byte ReadSingleByte()
        {
            return ((byte)m_Port.ReadByte());
        }

        public int GetBytesToWrite()
        {
            return (m_Port.BytesToWrite);
        }

        public void DiscardInBuff()
        {
            m_Port.DiscardInBuffer();
        }

        public void DiscardOutBuff()
        {
            m_Port.DiscardOutBuffer();
        }

        public int GetBytesToRead()
        {
            return (m_Port.BytesToRead);
        }

        /// <summary>
        /// The port must already be open, for example through SendSingleByte, because this helper
        /// never opens it.
        /// </summary>
        public void WriteMultipleBytes(byte[] buff, int length)
        {
            m_Port.Write(buff, 0, length);
        }

        /// <summary>
        /// Sends one command frame and collects the reply until end_byte arrives, the Timeout
        /// elapses, a serial error is reported or the port closes. Returns an empty array on empty
        /// input, on open or write failure, or when decryption fails.
        /// </summary>
        public byte[] SendCommand(byte[] buffer, byte end_byte)
        {
            byte[] answer = new byte[0];

            // The whole buffer is zeroed, so bytes past the new reply never carry over from an
            // earlier command.
            for (int i = 0; i < m_ReadBuffer.Length; i++)
            {
                m_ReadBuffer[i] = 0x00;
            }

            if (0 == buffer.Length)
            {
                return answer;
            }

            if (m_Port.IsOpen)
            {
                m_Port.Close();
            }

            // Removed before it is added, so the port holds one subscription however many calls.
            m_Port.ErrorReceived -= this.ErrorReceivedHandler;
            m_Port.ErrorReceived += this.ErrorReceivedHandler;
            // Only the ReadByte calls below use this timeout. They run when BytesToRead is above
            // zero, so they normally return at once.
            m_Port.ReadTimeout = 500;

            try
            {
                m_Port.Open();
            }
            catch (Exception)
            {
                return answer;
            }

            try
            {
                m_Port.Write(buffer, 0, buffer.Length);
            }
            catch
            {
                m_Port.Close();

                return answer;
            }

            // A Timeout of zero or less waits the default 1000 ms.
            this.StartRead(Timeout);
            while (m_Continue == true)
            {
                Application.DoEvents();

                // ErrorReceivedHandler may end the read while waiting; the loop stops then and
                // returns whatever bytes have arrived.
                if (!m_Port.IsOpen)
                {
                    break;
                }

                if (m_Port.BytesToRead > 0)
                {
                    for (int i = 0; i < m_Port.BytesToRead; i++)
                    {
                        byte b = (byte)m_Port.ReadByte();
                        // A reply longer than the buffer doubles it.
                        if (m_ReadBytes == m_ReadBuffer.Length)
                        {
                            Array.Resize(ref m_ReadBuffer, m_ReadBytes * 2);
                        }
                        m_ReadBuffer[m_ReadBytes++] = b;
                        // The inner loop does not check m_Continue, so bytes after end_byte can
                        // still be appended before the while loop sees the cleared flag.
                        if (b == end_byte)
                        {
                            EndRead();
                            m_Continue = false;
                        }
                    }
                }
            }

            // Needed for the break taken when the port closes, because the timer and its handler
            // are still armed on that path.
            EndRead();
            m_Port.Close();

            // Copies exactly m_ReadBytes bytes, so the answer is empty if nothing arrived within
            // Timeout.
            answer = new byte[m_ReadBytes];
            for (int i = 0; i < m_ReadBytes; i++)
            {
                answer[i] = m_ReadBuffer[i];
            }

            // m_Encrypt is a static switch, so it affects every instance at once.
            if (NormevioProtocol.m_Encrypt)
            {
                // Decryption runs only on a reply longer than 3 bytes that starts with STX. It
                // covers the bytes from index 4 to the end of the reply, using the shared default
                // key. For a 10-byte reply that is offset 4, length 6.
                if ((3 < m_ReadBytes) && (NormevioProtocol.STX == answer[0]))
                {
                    if (!NormevioProtocol.EncryptDecrypt(answer, 4, m_ReadBytes - 4, NormevioProtocol.g_default_enc_key, false))
                    {
                        answer = new byte[0];
                    }
                }
            }

            return answer;
        }

        /// <summary>
        /// Sends the single start_stop byte and waits up to Timeout for one reply byte. The first
        /// byte ends the wait, and only 0x11 gives true. Any bytes after it are left unread when
        /// the port closes.
        /// </summary>
        private bool StartStopComm(byte start_stop)
        {
            bool answer_ok = false;
            byte[] start_comm = new byte[1] { start_stop };

            // Make sure port is closed
            if (m_Port.IsOpen)
            {
                m_Port.Close();
            }

            m_Port.ErrorReceived -= this.ErrorReceivedHandler;
            m_Port.ErrorReceived += this.ErrorReceivedHandler;
            m_Port.ReadTimeout = 500;
            m_Port.ReceivedBytesThreshold = 1;

            try
            {
                m_Port.Open();
            }
            catch (Exception)
            {
                return false;
            }

            try
            {
                m_Port.Write(start_comm, 0, 1);
            }
            catch
            {
                m_Port.Close();

                return false;
            }

            this.StartRead(Timeout);
            while (m_Continue == true)
            {
                Application.DoEvents();

                if (!m_Port.IsOpen)
                {
                    break;
                }

                if (m_Port.BytesToRead > 0)
                {
                    byte b = (byte)m_Port.ReadByte();
                    if (b == 0x11)
                    {
                        answer_ok = true;
                    }
                    EndRead();
                    m_Continue = false;
                }
            }
            
            EndRead();
            m_Port.Close();
            
            return answer_ok;
        }

        /// <summary>
        /// Returns true without touching the port or calling StartStopComm.
        /// </summary>
        public bool StartCommunication()
        {
            return true;
        }

        /// <summary>
        /// Like StartCommunication, it only returns true.
        /// </summary>
        public bool EndCommunication()
        {
            return true;
        }
    }
}
