// Stand-in of Windows' kernel32 GlobalMemoryStatus: fills the program's MEMORY_INFO from this machine's memory.
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>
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

void GlobalMemoryStatus(MEMORY_INFO *m)
{
    struct sysinfo s;
    sysinfo(&s);
    uint64_t unit = s.mem_unit, avail = (uint64_t)s.freeram * unit, kb, pages = 0;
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
    f = fopen("/proc/self/statm", "r");
    if (f)
    {
        if (fscanf(f, "%lu", &pages) != 1)
        {
            pages = 0;
        }
        fclose(f);
    }
    memset(m, 0, sizeof *m);
    m->dwLength = sizeof *m;
    m->dwTotalPhys = (uint64_t)s.totalram * unit;
    m->dwAvailPhys = avail;
    m->dwMemoryLoad = m->dwTotalPhys ? (uint32_t)(100 - avail * 100 / m->dwTotalPhys) : 0;
    m->dwTotalPageFile = m->dwTotalPhys + (uint64_t)s.totalswap * unit;
    m->dwAvailPageFile = avail + (uint64_t)s.freeswap * unit;
    m->dwTotalVirtual = (uint64_t)1 << 47;
    m->dwAvailVirtual = m->dwTotalVirtual - pages * (uint64_t)sysconf(_SC_PAGESIZE);
}
