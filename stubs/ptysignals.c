/* Stand-in for a serial cable's modem lines, loaded with LD_PRELOAD by stubs/start.
 * Mono's SerialPort sets DTR and RTS when it opens a port, and a pseudo-terminal refuses
 * those ioctls. This answers TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC with success and
 * hands every other ioctl to the real one. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list arguments;
    void *argument;

    va_start(arguments, request);
    argument = va_arg(arguments, void *);
    va_end(arguments);
    if (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
        return 0;
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    return real_ioctl(fd, request, argument);
}
