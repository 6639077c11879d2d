/* Stand-in for the scanning application's executable VXelementsApiImplementation.exe (a host program that is not
 * rebuilt). It is native so that the process carries the name the client libraries look for: Mono names every managed
 * process "mono-sgen". It runs the stand-in host VXelementsHost.exe, which lies beside it, in an embedded Mono runtime
 * and hands its own arguments on. */
#include <limits.h>
#include <libgen.h>
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

int mono_main(int argc, char *argv[]);

int main(int argc, char *argv[])
{
    char self[PATH_MAX], host[PATH_MAX + 32];
    ssize_t n = readlink("/proc/self/exe", self, sizeof self - 1);
    if (n < 0)
        return 1;
    self[n] = 0;
    snprintf(host, sizeof host, "%s/VXelementsHost.exe", dirname(self));

    char **args = calloc(argc + 2, sizeof *args);
    args[0] = argv[0];
    args[1] = host;
    for (int i = 1; i < argc; i++)
        args[i + 1] = argv[i];
    return mono_main(argc + 1, args);
}
