/* Stand-in for the desktop's file association: Mono's shell execute runs a document itself, and
   the exec fails with ENOEXEC. Loaded with LD_PRELOAD, this hands such a file to xdg-open (found
   on PATH), which opens it in the desktop's viewer; every other exec goes through unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <unistd.h>

static int (*real)(const char *, char *const[], char *const[]);

__attribute__((constructor)) static void init(void)
{
    real = (int (*)(const char *, char *const[], char *const[]))dlsym(RTLD_NEXT, "execve");
}

int execve(const char *path, char *const argv[], char *const envp[])
{
    int r = real(path, argv, envp);
    if (r < 0 && errno == ENOEXEC) {
        char *const open[] = { "xdg-open", (char *)path, NULL };
        return execvpe("xdg-open", open, envp);
    }
    return r;
}
