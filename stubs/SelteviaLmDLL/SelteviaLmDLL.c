/*
 * Stand-in for the native licence manager SelteviaLmDLL.dll, which DraroLia's SelteviaLmInterface
 * calls (the real library and its licence engine can't be had here). Built as libSelteviaLmDLL.so
 * by DraroLia.csproj; DraroLia.dll.config maps the DllImport name to it for Mono.
 *
 * It holds no licence and always refuses: the server does not start (19, no licence), no product,
 * module or host id is listed, a grab gets no grab information (the server then answers 33, no
 * module), an automatic return is refused. Nothing here grants anything.
 *
 * Calling conventions as the imports declare them: cdecl, UTF-16 strings (CharSet.Unicode),
 * bool as a 4-byte int, out int as int32_t*, long[] as int64_t*.
 */
#include <stdint.h>

typedef uint16_t wchar16;

#define LM_NO_LICENSE 19      /* "No license available." */
#define LM_PLUG_READ_FAILED 26 /* "Failed reading the plug.": no host id found */

int32_t SelteviaLMStartSrv(const wchar16 *licFolder, int32_t isServer, int32_t *err)
{
    *err = LM_NO_LICENSE;
    return 0;
}

void SelteviaLMStopSrv(void)
{
}

int32_t SelteviaLmGetAllModules(const wchar16 *product, wchar16 *modules, int32_t *err)
{
    *err = LM_NO_LICENSE;
    return -1;
}

int32_t SelteviaLmGetModulesList(wchar16 *modules, int32_t *err)
{
    *err = LM_NO_LICENSE;
    return 0;
}

int32_t SelteviaLmGetProductsList(wchar16 *products, int32_t *err)
{
    *err = LM_NO_LICENSE;
    return 0;
}

int32_t SelteviaLmGetHardwareHostids(const wchar16 *product, wchar16 *hostids, int32_t *err)
{
    *err = LM_PLUG_READ_FAILED;
    return 0;
}

int32_t SelteviaLmGeneralMethod(int32_t methodId, const wchar16 *product, int32_t index, wchar16 *list, int32_t *err)
{
    *err = LM_NO_LICENSE;
    return -1;
}

/* No seat is taken: the grab information stays empty and nothing is counted. */
int32_t SelteviaLmGrabItem(const wchar16 *product, int32_t version, const wchar16 *item, int32_t grab, int32_t skip,
                           int64_t *resp, wchar16 *grabbed, const wchar16 *userGroupModules)
{
    return 0;
}

int32_t SelteviaLmUnGrabItem(const wchar16 *product, int32_t version, const wchar16 *item, int64_t *resp, const wchar16 *licenseFile)
{
    return 0;
}

int32_t SelteviaLmCheckVersionNumber(int32_t version, int32_t status)
{
    return 0;
}

int32_t SelteviaLmAutoReturn(const wchar16 *product, const wchar16 *licFile, const wchar16 *userKey, int32_t *err)
{
    *err = LM_NO_LICENSE;
    return 0;
}
