/* Stand-in for Windows' kernel32.dll (not Windows itself): the synchronisation and process calls
   the project imports, done for real on Linux. Events and mutexes are pthread-backed objects in a
   small handle table (a named object is shared inside the process: creating it again gives the same object);
   WaitForSingleObject/WaitForMultipleObjects block on them with a timeout in milliseconds;
   OpenProcess/TerminateProcess act on a real process id with kill(2). */
#include "stub.h"
#include <pthread.h>
#include <errno.h>
#include <signal.h>
#include <time.h>
#include <unistd.h>
#include <sys/types.h>

typedef void *HANDLE;

#define INFINITE 0xFFFFFFFFu
#define WAIT_OBJECT_0 0x00000000u
#define WAIT_TIMEOUT 0x00000102u
#define WAIT_FAILED 0xFFFFFFFFu
#define MAX_HANDLES 4096
#define MAXIMUM_WAIT_OBJECTS 64

enum { OBJ_EVENT = 1, OBJ_MUTEX, OBJ_PROCESS };

typedef struct obj {
    int type;
    int refs;
    char name[260];        /* UTF-8 name of a named event/mutex, "" when unnamed */
    int manual;            /* event: manual reset */
    int signaled;          /* event: signaled state */
    int owned;             /* mutex: recursion count, 0 = free */
    pthread_t owner;       /* mutex: owning thread */
    pid_t pid;             /* process */
} obj;

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t g_cond;
static pthread_once_t g_once = PTHREAD_ONCE_INIT;
static obj *g_table[MAX_HANDLES];

static void init_cond(void)
{
    pthread_condattr_t a;
    pthread_condattr_init(&a);
    pthread_condattr_setclock(&a, CLOCK_MONOTONIC);
    pthread_cond_init(&g_cond, &a);
    pthread_condattr_destroy(&a);
}

/* Handles are (slot + 1) * 4, so NULL and INVALID_HANDLE_VALUE are never valid. Caller holds g_lock. */
static HANDLE put_handle(obj *o)
{
    int i;
    for (i = 0; i < MAX_HANDLES; i++) {
        if (!g_table[i]) {
            g_table[i] = o;
            o->refs++;
            return (HANDLE)(uintptr_t)((i + 1) * 4);
        }
    }
    return NULL;
}

static obj *get_obj(HANDLE h)
{
    uintptr_t v = (uintptr_t)h;
    if (v == 0 || (v & 3) || v / 4 > MAX_HANDLES) return NULL;
    return g_table[v / 4 - 1];
}

static obj *find_named(int type, const char *name)
{
    int i;
    for (i = 0; i < MAX_HANDLES; i++)
        if (g_table[i] && g_table[i]->type == type && g_table[i]->name[0] && !strcmp(g_table[i]->name, name))
            return g_table[i];
    return NULL;
}

static HANDLE create_obj(int type, const WCHAR *lpName, int manual, int signaled, int owned)
{
    obj *o = NULL;
    HANDLE h;
    char name[260];
    pthread_once(&g_once, init_cond);
    w2u(lpName, name, sizeof name);
    pthread_mutex_lock(&g_lock);
    if (name[0]) o = find_named(type, name);
    if (o) {
        h = put_handle(o);
        pthread_mutex_unlock(&g_lock);
        return h;
    }
    o = calloc(1, sizeof *o);
    if (!o) { pthread_mutex_unlock(&g_lock); return NULL; }
    o->type = type;
    strcpy(o->name, name);
    o->manual = manual;
    o->signaled = signaled;
    if (owned) { o->owned = 1; o->owner = pthread_self(); }
    h = put_handle(o);
    if (!h) free(o);
    pthread_mutex_unlock(&g_lock);
    return h;
}

HANDLE CreateEventW(void *lpEventAttributes, BOOL bManualReset, BOOL bInitialState, const WCHAR *lpName)
{
    return create_obj(OBJ_EVENT, lpName, bManualReset != 0, bInitialState != 0, 0);
}

static BOOL set_event(HANDLE hEvent, int state)
{
    obj *o;
    pthread_once(&g_once, init_cond);
    pthread_mutex_lock(&g_lock);
    o = get_obj(hEvent);
    if (!o || o->type != OBJ_EVENT) { pthread_mutex_unlock(&g_lock); return 0; }
    o->signaled = state;
    if (state) pthread_cond_broadcast(&g_cond);
    pthread_mutex_unlock(&g_lock);
    return 1;
}

BOOL SetEvent(HANDLE hEvent) { return set_event(hEvent, 1); }
BOOL ResetEvent(HANDLE hEvent) { return set_event(hEvent, 0); }

HANDLE CreateMutexW(void *lpMutexAttributes, BOOL bInitialOwner, const WCHAR *lpName)
{
    return create_obj(OBJ_MUTEX, lpName, 0, 0, bInitialOwner != 0);
}

BOOL ReleaseMutex(HANDLE hMutex)
{
    obj *o;
    BOOL ok = 0;
    pthread_once(&g_once, init_cond);
    pthread_mutex_lock(&g_lock);
    o = get_obj(hMutex);
    if (o && o->type == OBJ_MUTEX && o->owned && pthread_equal(o->owner, pthread_self())) {
        if (--o->owned == 0) pthread_cond_broadcast(&g_cond);
        ok = 1;
    }
    pthread_mutex_unlock(&g_lock);
    return ok;
}

static int is_signaled(obj *o)
{
    if (o->type == OBJ_EVENT) return o->signaled;
    if (o->type == OBJ_MUTEX) return !o->owned || pthread_equal(o->owner, pthread_self());
    return 0;
}

/* Takes what a satisfied wait takes: an auto-reset event resets, a mutex gets owned. */
static void acquire(obj *o)
{
    if (o->type == OBJ_EVENT && !o->manual) o->signaled = 0;
    if (o->type == OBJ_MUTEX) { o->owned++; o->owner = pthread_self(); }
}

DWORD WaitForMultipleObjects(DWORD nCount, const HANDLE *lpHandles, BOOL bWaitAll, DWORD dwMilliseconds)
{
    obj *objs[MAXIMUM_WAIT_OBJECTS];
    struct timespec end;
    DWORD i, result = WAIT_TIMEOUT;
    int rc = 0;

    if (nCount == 0 || nCount > MAXIMUM_WAIT_OBJECTS || !lpHandles) return WAIT_FAILED;
    pthread_once(&g_once, init_cond);
    clock_gettime(CLOCK_MONOTONIC, &end);
    if (dwMilliseconds != INFINITE) {
        end.tv_sec += dwMilliseconds / 1000;
        end.tv_nsec += (long)(dwMilliseconds % 1000) * 1000000L;
        if (end.tv_nsec >= 1000000000L) { end.tv_sec++; end.tv_nsec -= 1000000000L; }
    }
    pthread_mutex_lock(&g_lock);
    for (;;) {
        for (i = 0; i < nCount; i++) {
            objs[i] = get_obj(lpHandles[i]);
            if (!objs[i] || objs[i]->type == OBJ_PROCESS) { pthread_mutex_unlock(&g_lock); return WAIT_FAILED; }
        }
        if (bWaitAll) {
            for (i = 0; i < nCount && is_signaled(objs[i]); i++)
                ;
            if (i == nCount) {
                for (i = 0; i < nCount; i++) acquire(objs[i]);
                result = WAIT_OBJECT_0;
                break;
            }
        } else {
            for (i = 0; i < nCount && !is_signaled(objs[i]); i++)
                ;
            if (i < nCount) {
                acquire(objs[i]);
                result = WAIT_OBJECT_0 + i;
                break;
            }
        }
        if (rc == ETIMEDOUT || dwMilliseconds == 0) { result = WAIT_TIMEOUT; break; }
        if (dwMilliseconds == INFINITE) pthread_cond_wait(&g_cond, &g_lock);
        else rc = pthread_cond_timedwait(&g_cond, &g_lock, &end);
    }
    pthread_mutex_unlock(&g_lock);
    return result;
}

DWORD WaitForSingleObject(HANDLE hHandle, DWORD dwMilliseconds)
{
    return WaitForMultipleObjects(1, &hHandle, 1, dwMilliseconds);
}

void Sleep(DWORD dwMilliseconds)
{
    struct timespec ts;
    ts.tv_sec = dwMilliseconds / 1000;
    ts.tv_nsec = (long)(dwMilliseconds % 1000) * 1000000L;
    while (nanosleep(&ts, &ts) == -1 && errno == EINTR)
        ;
}

BOOL CloseHandle(HANDLE hObject)
{
    obj *o;
    pthread_once(&g_once, init_cond);
    pthread_mutex_lock(&g_lock);
    o = get_obj(hObject);
    if (!o) { pthread_mutex_unlock(&g_lock); return 0; }
    g_table[(uintptr_t)hObject / 4 - 1] = NULL;
    if (--o->refs == 0) free(o);
    pthread_mutex_unlock(&g_lock);
    return 1;
}

HANDLE OpenProcess(DWORD dwDesiredAccess, BOOL bInheritHandle, DWORD dwProcessId)
{
    obj *o;
    HANDLE h;
    if (dwProcessId == 0 || (kill((pid_t)dwProcessId, 0) != 0 && errno != EPERM)) return NULL;
    o = calloc(1, sizeof *o);
    if (!o) return NULL;
    o->type = OBJ_PROCESS;
    o->pid = (pid_t)dwProcessId;
    pthread_once(&g_once, init_cond);
    pthread_mutex_lock(&g_lock);
    h = put_handle(o);
    if (!h) free(o);
    pthread_mutex_unlock(&g_lock);
    return h;
}

BOOL TerminateProcess(HANDLE hProcess, DWORD uExitCode)
{
    obj *o;
    pid_t pid = 0;
    pthread_once(&g_once, init_cond);
    pthread_mutex_lock(&g_lock);
    o = get_obj(hProcess);
    if (o && o->type == OBJ_PROCESS) pid = o->pid;
    pthread_mutex_unlock(&g_lock);
    if (!pid) return 0;
    return kill(pid, SIGKILL) == 0;
}
