/* Stand-in for Windows' wlanapi.dll (not Windows itself): the Native Wifi client API with one
   wireless interface. Its state lives in WIN32_STUB_DIR:
     wlan_networks   the networks in range, one a line: "SSID quality [open|secured]" (default open)
     wlan_connected  the SSID joined by the last successful WlanConnect
     wlan_radio      "on" or "off", written by WlanSetInterface (radio state); off = no network in range
   Structures follow the Windows x64 layouts (WLAN_INTERFACE_INFO_LIST, WLAN_AVAILABLE_NETWORK_LIST,
   WLAN_CONNECTION_PARAMETERS, WLAN_PHY_RADIO_STATE). */
#include "stub.h"

#define ERROR_SUCCESS 0
#define ERROR_INVALID_HANDLE 6
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_INVALID_PARAMETER 87
#define ERROR_NOT_SUPPORTED 50
#define ERROR_NOT_FOUND 1168

#define WLAN_MAX_NAME_LENGTH 256
#define WLAN_AVAILABLE_NETWORK_CONNECTED 1
#define WLAN_AVAILABLE_NETWORK_HAS_PROFILE 2
#define wlan_interface_state_connected 1
#define wlan_interface_state_disconnected 4
#define wlan_connection_mode_profile 0
#define wlan_intf_opcode_radio_state 4
#define dot11_radio_state_on 1
#define dot11_radio_state_off 2
#define dot11_BSS_type_infrastructure 1
#define DOT11_AUTH_ALGO_80211_OPEN 1
#define DOT11_AUTH_ALGO_RSNA_PSK 7
#define DOT11_CIPHER_ALGO_NONE 0
#define DOT11_CIPHER_ALGO_CCMP 4
#define MAX_NETWORKS 64

typedef struct { uint8_t b[16]; } GUID;

typedef struct {
    GUID InterfaceGuid;
    WCHAR strInterfaceDescription[WLAN_MAX_NAME_LENGTH];
    DWORD isState;
} WLAN_INTERFACE_INFO;                                    /* 532 bytes */

typedef struct {
    DWORD dwNumberOfItems;
    DWORD dwIndex;
    WLAN_INTERFACE_INFO InterfaceInfo[1];
} WLAN_INTERFACE_INFO_LIST;                               /* 540 bytes */

typedef struct {
    DWORD uSSIDLength;
    uint8_t ucSSID[32];
} DOT11_SSID;

typedef struct {
    WCHAR strProfileName[WLAN_MAX_NAME_LENGTH];
    DOT11_SSID dot11Ssid;
    DWORD dot11BssType;
    DWORD uNumberOfBssids;
    BOOL bNetworkConnectable;
    DWORD wlanNotConnectableReason;
    DWORD uNumberOfPhyTypes;
    DWORD dot11PhyTypes[8];
    BOOL bMorePhyTypes;
    DWORD wlanSignalQuality;
    BOOL bSecurityEnabled;
    DWORD dot11DefaultAuthAlgorithm;
    DWORD dot11DefaultCipherAlgorithm;
    DWORD dwFlags;
    DWORD dwReserved;
} WLAN_AVAILABLE_NETWORK;                                 /* 628 bytes */

typedef struct {
    DWORD dwNumberOfItems;
    DWORD dwIndex;
    WLAN_AVAILABLE_NETWORK Network[1];
} WLAN_AVAILABLE_NETWORK_LIST;

typedef struct {
    DWORD wlanConnectionMode;
    const WCHAR *strProfile;
    DOT11_SSID *pDot11Ssid;
    void *pDesiredBssidList;
    DWORD dot11BssType;
    DWORD dwFlags;
} WLAN_CONNECTION_PARAMETERS;                             /* 40 bytes */

typedef struct {
    DWORD dwPhyIndex;
    DWORD dot11SoftwareRadioState;
    DWORD dot11HardwareRadioState;
} WLAN_PHY_RADIO_STATE;

/* The one wireless interface of this machine. */
static const GUID interface_guid = { { 0x5a, 0x1c, 0x3e, 0x60, 0x7d, 0x21, 0x4b, 0x4f,
                                       0x9a, 0x10, 0x2e, 0x6b, 0x11, 0x80, 0x57, 0x01 } };
static const char interface_description[] = "Wireless Network Adapter";

/* A client handle points to this tag; WlanCloseHandle clears it. */
static const DWORD handle_tag = 0x4e4c5757;

struct network { char ssid[33]; DWORD quality; BOOL secured; };

static int handle_valid(void *h)
{
    return h && *(DWORD *)h == handle_tag;
}

/* First line of a state file, without its line end; empty when there is none. */
static void read_line(const char *name, char *buf, size_t size)
{
    char path[1024];
    FILE *f;
    buf[0] = 0;
    stub_path(path, sizeof path, name);
    f = fopen(path, "r");
    if (!f) return;
    if (!fgets(buf, (int)size, f)) buf[0] = 0;
    fclose(f);
    buf[strcspn(buf, "\r\n")] = 0;
}

static void write_line(const char *name, const char *line)
{
    char path[1024];
    FILE *f;
    stub_path(path, sizeof path, name);
    f = fopen(path, "w");
    if (f) { fprintf(f, "%s\n", line); fclose(f); }
}

/* The networks in range: those of wlan_networks, none while the radio is off. */
static int read_networks(struct network *nets, int max)
{
    char path[1024], line[256], radio[16], security[16];
    FILE *f;
    int n = 0;
    read_line("wlan_radio", radio, sizeof radio);
    if (strcmp(radio, "off") == 0) return 0;
    stub_path(path, sizeof path, "wlan_networks");
    f = fopen(path, "r");
    if (!f) return 0;
    while (n < max && fgets(line, sizeof line, f)) {
        unsigned quality = 0;
        security[0] = 0;
        if (sscanf(line, "%32s %u %15s", nets[n].ssid, &quality, security) < 1) continue;
        nets[n].quality = quality > 100 ? 100 : quality;
        nets[n].secured = strcmp(security, "secured") == 0;
        n++;
    }
    fclose(f);
    return n;
}

DWORD WlanOpenHandle(DWORD dwClientVersion, void *pReserved, DWORD *pdwNegotiatedVersion, void **phClientHandle)
{
    DWORD *h;
    if (pReserved || !pdwNegotiatedVersion || !phClientHandle || dwClientVersion < 1)
        return ERROR_INVALID_PARAMETER;
    h = malloc(sizeof *h);
    if (!h) return ERROR_NOT_ENOUGH_MEMORY;
    *h = handle_tag;
    *pdwNegotiatedVersion = dwClientVersion > 2 ? 2 : dwClientVersion;
    *phClientHandle = h;
    return ERROR_SUCCESS;
}

DWORD WlanCloseHandle(void *hClientHandle, void *pReserved)
{
    if (pReserved) return ERROR_INVALID_PARAMETER;
    if (!handle_valid(hClientHandle)) return ERROR_INVALID_HANDLE;
    *(DWORD *)hClientHandle = 0;
    free(hClientHandle);
    return ERROR_SUCCESS;
}

void WlanFreeMemory(void *pMemory)
{
    free(pMemory);
}

DWORD WlanEnumInterfaces(void *hClientHandle, void *pReserved, WLAN_INTERFACE_INFO_LIST **ppInterfaceList)
{
    WLAN_INTERFACE_INFO_LIST *list;
    char connected[64];
    if (pReserved || !ppInterfaceList) return ERROR_INVALID_PARAMETER;
    if (!handle_valid(hClientHandle)) return ERROR_INVALID_HANDLE;
    list = calloc(1, sizeof *list);
    if (!list) return ERROR_NOT_ENOUGH_MEMORY;
    list->dwNumberOfItems = 1;
    list->InterfaceInfo[0].InterfaceGuid = interface_guid;
    u2w(interface_description, list->InterfaceInfo[0].strInterfaceDescription, WLAN_MAX_NAME_LENGTH);
    read_line("wlan_connected", connected, sizeof connected);
    list->InterfaceInfo[0].isState = connected[0] ? wlan_interface_state_connected : wlan_interface_state_disconnected;
    *ppInterfaceList = list;
    return ERROR_SUCCESS;
}

DWORD WlanGetAvailableNetworkList(void *hClientHandle, const GUID *pInterfaceGuid, DWORD dwFlags,
                                  void *pReserved, WLAN_AVAILABLE_NETWORK_LIST **ppAvailableNetworkList)
{
    struct network nets[MAX_NETWORKS];
    WLAN_AVAILABLE_NETWORK_LIST *list;
    char connected[64];
    int n, i;
    if (pReserved || !pInterfaceGuid || !ppAvailableNetworkList) return ERROR_INVALID_PARAMETER;
    if (!handle_valid(hClientHandle)) return ERROR_INVALID_HANDLE;
    if (memcmp(pInterfaceGuid, &interface_guid, sizeof interface_guid) != 0) return ERROR_NOT_FOUND;
    n = read_networks(nets, MAX_NETWORKS);
    read_line("wlan_connected", connected, sizeof connected);
    list = calloc(1, 8 + (n ? n : 1) * sizeof(WLAN_AVAILABLE_NETWORK));
    if (!list) return ERROR_NOT_ENOUGH_MEMORY;
    list->dwNumberOfItems = n;
    for (i = 0; i < n; i++) {
        WLAN_AVAILABLE_NETWORK *net = &list->Network[i];
        /* Each listed network has a stored profile of the same name. */
        u2w(nets[i].ssid, net->strProfileName, WLAN_MAX_NAME_LENGTH);
        net->dot11Ssid.uSSIDLength = (DWORD)strlen(nets[i].ssid);
        memcpy(net->dot11Ssid.ucSSID, nets[i].ssid, net->dot11Ssid.uSSIDLength);
        net->dot11BssType = dot11_BSS_type_infrastructure;
        net->uNumberOfBssids = 1;
        net->bNetworkConnectable = 1;
        net->wlanSignalQuality = nets[i].quality;
        net->bSecurityEnabled = nets[i].secured;
        net->dot11DefaultAuthAlgorithm = nets[i].secured ? DOT11_AUTH_ALGO_RSNA_PSK : DOT11_AUTH_ALGO_80211_OPEN;
        net->dot11DefaultCipherAlgorithm = nets[i].secured ? DOT11_CIPHER_ALGO_CCMP : DOT11_CIPHER_ALGO_NONE;
        net->dwFlags = WLAN_AVAILABLE_NETWORK_HAS_PROFILE;
        if (strcmp(nets[i].ssid, connected) == 0) net->dwFlags |= WLAN_AVAILABLE_NETWORK_CONNECTED;
    }
    *ppAvailableNetworkList = list;
    return ERROR_SUCCESS;
}

DWORD WlanConnect(void *hClientHandle, const GUID *pInterfaceGuid,
                  const WLAN_CONNECTION_PARAMETERS *pConnectionParameters, void *pReserved)
{
    struct network nets[MAX_NETWORKS];
    char profile[WLAN_MAX_NAME_LENGTH * 3];
    int n, i;
    if (pReserved || !pInterfaceGuid || !pConnectionParameters) return ERROR_INVALID_PARAMETER;
    if (!handle_valid(hClientHandle)) return ERROR_INVALID_HANDLE;
    if (memcmp(pInterfaceGuid, &interface_guid, sizeof interface_guid) != 0) return ERROR_NOT_FOUND;
    if (pConnectionParameters->wlanConnectionMode != wlan_connection_mode_profile) return ERROR_NOT_SUPPORTED;
    if (!pConnectionParameters->strProfile) return ERROR_INVALID_PARAMETER;
    w2u(pConnectionParameters->strProfile, profile, sizeof profile);
    n = read_networks(nets, MAX_NETWORKS);
    for (i = 0; i < n; i++) {
        if (strcmp(nets[i].ssid, profile) == 0) {
            write_line("wlan_connected", profile);
            return ERROR_SUCCESS;
        }
    }
    return ERROR_NOT_FOUND;
}

DWORD WlanSetInterface(void *hClientHandle, const GUID *pInterfaceGuid, DWORD OpCode, DWORD dwDataSize,
                       const void *pData, void *pReserved)
{
    const WLAN_PHY_RADIO_STATE *state = pData;
    if (pReserved || !pInterfaceGuid || !pData) return ERROR_INVALID_PARAMETER;
    if (!handle_valid(hClientHandle)) return ERROR_INVALID_HANDLE;
    if (memcmp(pInterfaceGuid, &interface_guid, sizeof interface_guid) != 0) return ERROR_NOT_FOUND;
    if (OpCode != wlan_intf_opcode_radio_state) return ERROR_NOT_SUPPORTED;
    if (dwDataSize < sizeof *state) return ERROR_INVALID_PARAMETER;
    if (state->dot11SoftwareRadioState == dot11_radio_state_on) write_line("wlan_radio", "on");
    else if (state->dot11SoftwareRadioState == dot11_radio_state_off) write_line("wlan_radio", "off");
    else return ERROR_INVALID_PARAMETER;
    return ERROR_SUCCESS;
}
