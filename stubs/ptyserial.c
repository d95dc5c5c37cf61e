/*
 * Stand-in for a real serial port's modem lines, for tests with the device stand-in.
 *
 * Mono's SerialPort sets DTR and RTS with the modem-line ioctls when it opens a port; a
 * pseudo-terminal refuses them, so the open fails. Preloaded with LD_PRELOAD, this library
 * lets those ioctls succeed on a pseudo-terminal (TIOCMGET reads 0) and passes every other
 * call on to the C library.
 *
 * Build: gcc -shared -fPIC -o ptyserial.so ptyserial.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

/* /dev/ptmx (5,2) gives masters; UNIX98 masters are majors 128-135, slaves 136-143. */
static int is_pty(int fd)
{
    struct stat st;
    if (fstat(fd, &st) != 0 || !S_ISCHR(st.st_mode))
        return 0;
    unsigned int maj = major(st.st_rdev);
    return (maj >= 128 && maj <= 143) || (maj == 5 && minor(st.st_rdev) == 2);
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    switch (request) {
    case TIOCMGET:
    case TIOCMSET:
    case TIOCMBIS:
    case TIOCMBIC:
        if (is_pty(fd)) {
            if (request == TIOCMGET && arg)
                *(int *)arg = 0;
            return 0;
        }
    }
    return real_ioctl(fd, request, arg);
}
