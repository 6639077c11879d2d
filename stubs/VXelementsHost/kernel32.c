/* Stand-in for the two kernel32.dll functions that VXelementsApi's ApiManager calls to start the scanning application
 * (PInvoke/PInvoke.cs): CreateProcess and CloseHandle. kernel32 does not exist on Linux; VXelementsApi.dll.config maps
 * it here. CreateProcess starts lpApplicationName in lpCurrentDirectory with lpCommandLine split at blanks as its
 * arguments. The program is started through a second fork, so that it is not left as a zombie child of the caller
 * (the caller never waits for it, and it watches the process by name). Process handles are not kept. */
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>
#include <unistd.h>

typedef struct { void *hProcess, *hThread; unsigned dwProcessId, dwThreadId; } PROCESS_INFORMATION;

int CreateProcess(const char *app, const char *cmdline, void *pa, void *ta, int inherit, unsigned flags, void *env,
                  const char *dir, void *startup, PROCESS_INFORMATION *pi)
{
    int fds[2], status;
    if (access(app, X_OK) != 0 || pipe(fds) != 0)
        return 0;
    pid_t child = fork();
    if (child < 0)
        return 0;
    if (child == 0) {
        pid_t program = fork();
        if (program == 0) {
            char *args[64], *line = strdup(cmdline ? cmdline : "");
            int n = 0;
            args[n++] = (char *)app;
            for (char *a = strtok(line, " "); a && n < 63; a = strtok(NULL, " "))
                args[n++] = a;
            args[n] = NULL;
            close(fds[0]);
            close(fds[1]);
            if (dir && *dir && chdir(dir) != 0)
                _exit(127);
            execv(app, args);
            _exit(127);
        }
        write(fds[1], &program, sizeof program);
        _exit(0);
    }
    pid_t program = -1;
    close(fds[1]);
    read(fds[0], &program, sizeof program);
    close(fds[0]);
    waitpid(child, &status, 0);
    if (program <= 0)
        return 0;
    memset(pi, 0, sizeof *pi);
    pi->dwProcessId = (unsigned)program;
    return 1;
}

int CloseHandle(void *handle)
{
    return 1;
}
