/* Stand-in for Windows' kernel32, which Mono can't reach: only the two calls the protection library
   makes. Built with gcc into libkernel32.so, which clsNortaliaProtect.dll.config maps kernel32.dll to. */
#include <string.h>
#include <unistd.h>
#include <stdint.h>
#include <sys/statvfs.h>

/* The machine's host name, as gethostname gives it. */
int GetComputerName(char *buffer, int *size)
{
    if (gethostname(buffer, *size) != 0)
        return 0;
    buffer[*size - 1] = 0;
    *size = strlen(buffer);
    return 1;
}

/* Every drive stands for the file system that holds '/': its serial is that file system's id. */
int64_t GetVolumeInformation(const char *path, char *volumeName, uint32_t volumeNameSize,
                             uint32_t *serial, uint32_t *maxComponentLength, uint32_t *flags,
                             char *fileSystemName, uint32_t fileSystemNameSize)
{
    struct statvfs st;
    if (statvfs("/", &st) != 0)
        return 0;
    *serial = (uint32_t)st.f_fsid;
    *maxComponentLength = st.f_namemax;
    *flags = 0;
    if (volumeNameSize > 0) volumeName[0] = 0;
    if (fileSystemNameSize > 0) fileSystemName[0] = 0;
    return 1;
}
