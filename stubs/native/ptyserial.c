/* Stand-in for a serial port's modem lines on a pseudo-terminal (LD_PRELOAD library).
 * Mono's SerialPort.Open sets DTR/RTS with TIOCMGET/TIOCMSET (libMonoPosixHelper), which a pty
 * refuses with ENOTTY, so the device stand-in's pty could not be opened. This wraps ioctl():
 * on a pty the modem-line requests succeed against a remembered line state (DTR, RTS, CTS, DSR
 * and CD up); every other request, and every other file, goes to the real ioctl unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

static int s_iLines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

static int IsPty(int fd)
{
    struct stat st;
    /* Unix98 pty slaves (/dev/pts/N) have majors 136-143 */
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*realIoctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!realIoctl)
        realIoctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int ret = realIoctl(fd, request, arg);
    if (ret != -1 || errno != ENOTTY || !IsPty(fd))
        return ret;
    switch (request)
    {
    case TIOCMGET: *(int *)arg = s_iLines; break;
    case TIOCMSET: s_iLines = *(int *)arg; break;
    case TIOCMBIS: s_iLines |= *(int *)arg; break;
    case TIOCMBIC: s_iLines &= ~*(int *)arg; break;
    default: return ret;
    }
    errno = 0;
    return 0;
}
