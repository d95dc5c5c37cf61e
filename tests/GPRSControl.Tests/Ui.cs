using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GPRSControl;
using Xunit;

// One device and one display: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives MainForm as Program.Main creates it, in a real window under Xvfb, against the device
/// stand-in on /dev/ttyUSB0.
/// </summary>
static class Ui
{
    public const string DevicePort = "/dev/ttyUSB0", DeviceSpeed = "115200";
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    static readonly List<string> Shown = new List<string>();
    static readonly HashSet<Form> Answered = new HashSet<Form>();
    static DialogResult Answer = DialogResult.OK;

    /// <summary>
    /// Creates and shows the form as Program.Main does. While it is open a timer answers every
    /// message box, so none can stop a test; Boxes tells what they said.
    /// </summary>
    public static MainForm Open()
    {
        MainForm form = new MainForm();
        Timer timer = new Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (box.GetType().Name == "MessageBoxForm" && Answered.Add(box))
                {
                    Shown.Add((string)box.GetType().GetField("msgbox_text", All).GetValue(box));
                    box.DialogResult = Answer;
                }
            }
        };
        timer.Start();
        form.Disposed += delegate { timer.Dispose(); };
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>Opens the form with the stand-in's port and speed chosen in the two lists.</summary>
    public static MainForm OpenOnDevice()
    {
        MainForm form = Open();
        Choose(form, DevicePort, DeviceSpeed);
        return form;
    }

    public static void Choose(MainForm form, string port, string speed)
    {
        ComboBox cmbPort = Get<ComboBox>(form, "cmbPort");
        int index = cmbPort.Items.IndexOf(port);
        if (index >= 0)
            cmbPort.SelectedIndex = index;
        else
            cmbPort.Text = port;
        Get<ComboBox>(form, "cmbSpeed").SelectedItem = speed;
    }

    public static T Get<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    public static string Status(MainForm form)
    {
        return StatusLabel(form).Text;
    }

    static ToolStripItem StatusLabel(MainForm form)
    {
        return ((StatusStrip)Get<Control>(form, "statMain")).Items["lblMainStatus"];
    }

    /// <summary>Runs action; returns every text that the status bar showed meanwhile.</summary>
    public static List<string> Statuses(MainForm form, Action action)
    {
        List<string> texts = new List<string>();
        ToolStripItem label = StatusLabel(form);
        EventHandler changed = delegate { texts.Add(label.Text); };
        label.TextChanged += changed;
        try
        {
            action();
        }
        finally
        {
            label.TextChanged -= changed;
        }
        return texts;
    }

    /// <summary>Calls a member of the form's own code; null stands for an out argument.</summary>
    public static object Call(object target, string name, params object[] args)
    {
        MethodInfo method = target.GetType().GetMethods(All).Single(m => m.Name == name
            && m.GetParameters().Length == args.Length
            && m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsByRef || p.ParameterType.IsInstanceOfType(a)).All(x => x));
        try
        {
            return method.Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    /// <summary>A key through the form's own KeyDown handler.</summary>
    public static void Key(MainForm form, Keys keys)
    {
        Call(form, "MainForm_KeyDown", form, new KeyEventArgs(keys));
    }

    /// <summary>Selects the button's tab page, as a user must, and clicks it.</summary>
    public static void Click(MainForm form, string button)
    {
        Button b = Get<Button>(form, button);
        TabPage page = b.Parent as TabPage ?? b.Parent.Parent as TabPage;
        if (page != null && page.Parent.Name == "tabctlSettings")
            ((TabControl)page.Parent).SelectedTab = page;
        b.PerformClick();
    }

    [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
    [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
    [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
    [DllImport("libX11.so.6")] static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, ref IntPtr data, int count);
    [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

    /// <summary>
    /// Types keys into the focused control through SendKeys and the form's message loop. Mono's
    /// SendKeys sends to the window that the window manager names active; Xvfb has none, so
    /// the form is named here, as a window manager would.
    /// </summary>
    public static void Type(MainForm form, string keys)
    {
        IntPtr display = XOpenDisplay(IntPtr.Zero);
        IntPtr window = form.Handle;
        const int XA_WINDOW = 33, PropModeReplace = 0;
        XChangeProperty(display, XDefaultRootWindow(display), XInternAtom(display, "_NET_ACTIVE_WINDOW", false),
            (IntPtr)XA_WINDOW, 32, PropModeReplace, ref window, 1);
        XCloseDisplay(display);
        SendKeys.Send(keys);
        // Tab and other dialog keys are handled by Application.Run's loop, not by DoEvents.
        ApplicationContext loop = new ApplicationContext();
        Timer timer = new Timer();
        timer.Interval = 500;
        timer.Tick += delegate { timer.Stop(); loop.ExitThread(); };
        timer.Start();
        Application.Run(loop);
        timer.Dispose();
    }

    /// <summary>
    /// Sends a text request through the form's own sp_request; returns the reply, or null when
    /// the request fails.
    /// </summary>
    public static string Ask(MainForm form, string request)
    {
        object[] args = { request, null };
        return (bool)Call(form, "sp_request", args) ? (string)args[1] : null;
    }

    /// <summary>The value field of a device reply such as "00;GPR;APN;internet;".</summary>
    public static string Value(MainForm form, string request)
    {
        return Ask(form, request).Split(';')[3];
    }

    /// <summary>Runs action; returns the texts of the message boxes it showed.</summary>
    public static List<string> Boxes(Action action, DialogResult answer = DialogResult.OK)
    {
        Shown.Clear();
        Answer = answer;
        try
        {
            action();
        }
        finally
        {
            Answer = DialogResult.OK;
        }
        return new List<string>(Shown);
    }
}
