// Stand-in of Windows' kernel32 GlobalMemoryStatus: fills the program's MEMORY_INFO from this machine's memory.
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/sysinfo.h>

typedef struct
{
    uint32_t dwLength;
    uint32_t dwMemoryLoad;
    uint64_t dwTotalPhys;
    uint64_t dwAvailPhys;
    uint64_t dwTotalPageFile;
    uint64_t dwAvailPageFile;
    uint64_t dwTotalVirtual;
    uint64_t dwAvailVirtual;
} MEMORY_INFO;

// Free memory in MB set by the host (a device value, like the graphics memory); 0 reads this machine's.
static uint64_t hostAvailMb;

void SetAvailableMemory(uint64_t mb)
{
    hostAvailMb = mb;
}

// Only the physical memory is filled in: the program reads nothing else.
void GlobalMemoryStatus(MEMORY_INFO *m)
{
    struct sysinfo s;
    sysinfo(&s);
    uint64_t avail = (uint64_t)s.freeram * s.mem_unit, kb;
    char line[256];
    FILE *f = fopen("/proc/meminfo", "r");
    while (f && fgets(line, sizeof line, f))
    {
        if (sscanf(line, "MemAvailable: %lu kB", &kb) == 1)
        {
            avail = kb * 1024;
        }
    }
    if (f)
    {
        fclose(f);
    }
    if (hostAvailMb)
    {
        avail = hostAvailMb * 1024 * 1024;
    }
    memset(m, 0, sizeof *m);
    m->dwLength = sizeof *m;
    m->dwTotalPhys = (uint64_t)s.totalram * s.mem_unit;
    m->dwAvailPhys = avail;
    m->dwMemoryLoad = m->dwTotalPhys ? (uint32_t)(100 - avail * 100 / m->dwTotalPhys) : 0;
}
