/* Stand-in for kernel32's module functions on Linux: LoadLibrary, GetProcAddress and FreeLibrary map onto
   dlopen, dlsym and dlclose. */
#include <dlfcn.h>

void *LoadLibrary(const char *fileName)
{
    return dlopen(fileName, RTLD_NOW | RTLD_LOCAL);
}

void *GetProcAddress(void *module, const char *procName)
{
    return module ? dlsym(module, procName) : 0;
}

int FreeLibrary(void *module)
{
    return module != 0 && dlclose(module) == 0;
}
