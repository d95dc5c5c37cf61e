using System.Windows.Forms;

namespace GPRSControl
{
    /// <summary>
    /// Settings of an external GPRS modem, opened by "External...". DetectExternalGPRS reports no
    /// external modem, so that button stays disabled.
    /// </summary>
    public class ParametersForm : Form
    {
        public Normevio.NormevioSerial m_Serial;
        public MainForm m_Parent;
    }
}
