/*
 * Stand-in for the modem-control lines (DTR, RTS, ...) of a real serial port,
 * for runs on a pseudo-terminal such as the stand-in meter's (stubs/meter.py).
 *
 * LD_PRELOAD shim: Mono's SerialPort.Open sets DTR and RTS with the ioctls
 * TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, which a pty refuses with ENOTTY. For those
 * four requests only, and only when the kernel answered ENOTTY, this reports
 * success (TIOCMGET: no line set). Every other call goes to the real ioctl.
 * Built by stubs/with-meter.sh: gcc -shared -fPIC -o ptyserial.so ptyserial.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);

    if (rc == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET && arg != NULL)
            *(int *)arg = 0;
        return 0;
    }
    return rc;
}
