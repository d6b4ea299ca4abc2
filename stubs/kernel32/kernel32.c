/* Stand-in for the one kernel32 call the programs make, GetShortPathName, mapped by a dllmap in
 * each program's .exe.config. Each component of the path that holds a space is replaced by its
 * 8.3 short name (its first six letters, spaces left out, upper-cased, then "~1"), and that short
 * name is created as a link beside the long one when it is missing, as Windows keeps both. The
 * path keeps its separators; Mono hands the strings over as UTF-8. */
#include <ctype.h>
#include <string.h>
#include <unistd.h>

int GetShortPathName(const char *path, char *shortPath, int shortPathLength)
{
    char out[4096], native[4096];
    size_t o = 0, start = 0, n = strlen(path);
    if (n >= sizeof(out))
        return 0;
    for (size_t i = 0; i <= n; i++) {
        if (i < n && path[i] != '/' && path[i] != '\\')
            continue;
        const char *part = path + start;
        size_t len = i - start;
        if (memchr(part, ' ', len)) {
            char shortName[16];
            size_t s = 0;
            for (size_t k = 0; k < len && s < 6; k++)
                if (part[k] != ' ')
                    shortName[s++] = (char)toupper((unsigned char)part[k]);
            strcpy(shortName + s, "~1");
            /* The long and the short name, as this machine's paths. */
            memcpy(native, out, o);
            native[o] = 0;
            for (size_t k = 0; k < o; k++)
                if (native[k] == '\\')
                    native[k] = '/';
            char longName[1024], longPath[4096], linkPath[4096];
            memcpy(longName, part, len);
            longName[len] = 0;
            strcpy(longPath, native);
            strcat(longPath, longName);
            strcpy(linkPath, native);
            strcat(linkPath, shortName);
            if (access(linkPath, F_OK) != 0 && access(longPath, F_OK) == 0)
                symlink(longName, linkPath);
            memcpy(out + o, shortName, strlen(shortName));
            o += strlen(shortName);
        } else {
            memcpy(out + o, part, len);
            o += len;
        }
        if (i < n)
            out[o++] = path[i];
        start = i + 1;
    }
    out[o] = 0;
    if ((int)o >= shortPathLength)
        return (int)o + 1;
    memcpy(shortPath, out, o + 1);
    return (int)o;
}
