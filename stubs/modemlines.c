/*
 * Stand-in for a real serial port's modem lines (LD_PRELOAD library).
 * A pseudo-terminal has no DTR/RTS lines, so the TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC
 * ioctls that Mono's SerialPort.Open uses fail on it with ENOTTY. On a terminal that
 * refuses them, this answers as a real port would (TIOCMGET: no lines set); every
 * other ioctl, and these on a real port, pass through unchanged.
 * Build: gcc -shared -fPIC -o modemlines.so modemlines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY && isatty(fd) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return ret;
}
