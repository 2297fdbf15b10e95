/*
 * Stand-in for a serial port's modem lines (DTR, RTS) on a pseudo-terminal, loaded with
 * LD_PRELOAD. openCom raises DTR and RTS, which Mono does with ioctl TIOCMGET/TIOCMSET, and a
 * pseudo-terminal answers ENOTTY. Only there does this wrapper keep the bits itself (TIOCMSET
 * stores them, TIOCMGET hands them back) and succeed; every other call is the real ioctl's.
 *
 *     gcc -shared -fPIC -o modemlines.so stubs/modemlines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

static int modemBits;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*realIoctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (realIoctl == NULL)
    {
        realIoctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    }
    result = realIoctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET))
    {
        if (request == TIOCMSET)
        {
            modemBits = *(int *)arg;
        }
        else
        {
            *(int *)arg = modemBits;
        }
        return 0;
    }
    return result;
}
