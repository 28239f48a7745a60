/* Stands in for the native DrawingTools add-in library's COM self-registration (DllRegisterServer / DllUnregisterServer).
   No COM here: it keeps its registration as a marker file, $HOME/.DrawingTools.registered, and says what it did. */
#include <stdio.h>
#include <stdlib.h>

static void marker(char *path, size_t size)
{
    const char *home = getenv("HOME");
    snprintf(path, size, "%s/.DrawingTools.registered", home ? home : ".");
}

int DllRegisterServer(void)
{
    char path[4096];
    FILE *f;
    marker(path, sizeof path);
    f = fopen(path, "w");
    if (!f) return 1;
    fputs("DrawingTools\n", f);
    fclose(f);
    puts("DrawingTools: DllRegisterServer");
    fflush(stdout);
    return 0;
}

int DllUnregisterServer(void)
{
    char path[4096];
    marker(path, sizeof path);
    remove(path);
    puts("DrawingTools: DllUnregisterServer");
    fflush(stdout);
    return 0;
}
