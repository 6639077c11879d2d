/*
 * Stand-in for SelteviaLmServ.dll, the dongle and machine library of the licence client that
 * ActivationResources.SelteviaUtils calls through DllImport (mapped to libSelteviaLmServ.so by
 * ActivationResources.dll.config). No dongle and no licence can be had here: this stand-in finds no
 * dongle, reads no machine key and knows no valid licence. Every text output is left empty; the
 * buffers are cleared with four zero bytes, which ends the string in any character set.
 */
#include <string.h>

static void clear(char *buffer)
{
    if (buffer)
        memset(buffer, 0, 4);
}

/* The ID of the connected dongle: none. */
int GetDongleID(char *oDongleID)
{
    clear(oDongleID);
    return -1;
}

/* The key of this machine: none can be read. */
int GetMachineKey(char *oMachineKey)
{
    clear(oMachineKey);
    return -1;
}

/* Whether a valid licence of the product and version exists: never. */
int IsValidLicExists(const char *iProductName, int iVersionNumber)
{
    return 0;
}

/* The IDs of all connected dongles; returns how many there are: none. */
int GetAdminIDs(char *oIDs)
{
    clear(oIDs);
    return 0;
}
