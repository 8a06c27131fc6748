/* Stand-in for Windows' ole32.dll (not Windows itself): the COM calls the service imports for WMI.
   This machine has no COM classes registered (no WMI), so CoCreateInstance refuses every class the
   way Windows does for a class that is not registered. */
#include "stub.h"

typedef int32_t HRESULT;
#define S_OK 0
#define S_FALSE 1
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

static __thread int com_inits;

HRESULT CoInitializeEx(void *pvReserved, DWORD dwCoInit)
{
    return com_inits++ ? S_FALSE : S_OK;
}

void CoUninitialize(void)
{
    if (com_inits) com_inits--;
}

HRESULT CoCreateInstance(const void *rclsid, void *pUnkOuter, DWORD dwClsContext, const void *riid, void **ppv)
{
    *ppv = NULL;
    return REGDB_E_CLASSNOTREG;
}
