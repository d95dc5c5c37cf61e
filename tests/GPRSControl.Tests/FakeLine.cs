using System;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// A pseudo-terminal whose far end the test plays: each byte the program sends is answered
/// with what answer gives for it (null: nothing). Path is the port to type into the form.
/// </summary>
sealed class FakeLine : IDisposable
{
    [StructLayout(LayoutKind.Sequential)]
    struct PollFd { public int fd; public short events; public short revents; }

    [DllImport("libc")] static extern int posix_openpt(int flags);
    [DllImport("libc")] static extern int grantpt(int fd);
    [DllImport("libc")] static extern int unlockpt(int fd);
    [DllImport("libc")] static extern IntPtr ptsname(int fd);
    [DllImport("libc")] static extern int poll(ref PollFd fds, uint count, int timeout);
    [DllImport("libc")] static extern int read(int fd, byte[] buf, IntPtr count);
    [DllImport("libc")] static extern int write(int fd, byte[] buf, IntPtr count);
    [DllImport("libc")] static extern int close(int fd);

    const int O_RDWR = 2, O_NOCTTY = 0x100;
    const short POLLIN = 1;

    public readonly string Path;
    readonly int m_Master;
    readonly Thread m_Thread;
    volatile bool m_Stop;

    public FakeLine(Func<byte, byte[]> answer)
    {
        m_Master = posix_openpt(O_RDWR | O_NOCTTY);
        grantpt(m_Master);
        unlockpt(m_Master);
        Path = Marshal.PtrToStringAnsi(ptsname(m_Master));
        m_Thread = new Thread(() => Serve(answer));
        m_Thread.IsBackground = true;
        m_Thread.Start();
    }

    void Serve(Func<byte, byte[]> answer)
    {
        byte[] buf = new byte[256];
        while (!m_Stop)
        {
            PollFd p = new PollFd { fd = m_Master, events = POLLIN };
            int n = 0;
            // With the port closed the master reports a hang-up instead of data.
            if (poll(ref p, 1, 50) > 0 && (p.revents & POLLIN) != 0)
                n = read(m_Master, buf, (IntPtr)buf.Length);
            if (n <= 0)
                Thread.Sleep(10);
            for (int i = 0; i < n; i++)
            {
                byte[] reply = answer(buf[i]);
                if (reply != null)
                    write(m_Master, reply, (IntPtr)reply.Length);
            }
        }
    }

    public void Dispose()
    {
        m_Stop = true;
        m_Thread.Join();
        close(m_Master);
    }
}
