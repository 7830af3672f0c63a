/* Stand-in for the two kernel32.dll calls that PST Upgrade's Program imports (CreateMutex,
 * ReleaseMutex), for Mono on Linux, loaded with LD_PRELOAD. A named mutex is an flock on
 * /tmp/<name>.mutex: when another process holds it, CreateMutex still returns a handle and
 * leaves errno 183 (ERROR_ALREADY_EXISTS), as Windows does; else errno 0. */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <sys/file.h>
#include <unistd.h>

void *CreateMutex(void *attributes, int initialOwner, const char *name)
{
    char path[4096];
    snprintf(path, sizeof path, "/tmp/%s.mutex", name);
    int fd = open(path, O_RDWR | O_CREAT, 0666);
    if (fd < 0)
        return NULL;
    int held = flock(fd, LOCK_EX | LOCK_NB) != 0;
    errno = held ? 183 : 0;
    return (void *)(intptr_t)(fd + 1);
}

int ReleaseMutex(void *mutex)
{
    int fd = (int)(intptr_t)mutex - 1;
    int ok = flock(fd, LOCK_UN) == 0;
    close(fd);
    return ok;
}
