/*
 * Stands in for a serial port's modem lines on a pty. Mono's SerialPort reads and sets them
 * (TIOCMGET, TIOCMSET) when it opens a port, and a pty has none, so the open fails with
 * "Inappropriate ioctl for device". Preloaded (LD_PRELOAD), this ioctl answers those two requests
 * with success on a pty slave, as a port with DTR, RTS, CTS, DSR and CD up, and hands every other
 * call to the C library.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    struct stat st;
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    if ((request == TIOCMGET || request == TIOCMSET) && fstat(fd, &st) == 0
        && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143)
    {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        return 0;
    }
    return real_ioctl(fd, request, arg);
}
