/*
 * Stand-in for a serial port's modem-control lines, for running against stubs/modem.py.
 * Mono's SerialPort.Open asks the port for its control lines (TIOCMGET, TIOCMSET); a
 * pseudo-terminal has none and says ENOTTY. Preloaded into mono, this answers just those two
 * requests as done (all lines off) and passes every other call through.
 * Build: gcc -shared -fPIC -o stubs/ptylines.so stubs/ptylines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        ret = 0;
    }
    return ret;
}
