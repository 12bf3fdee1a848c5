/* Stand-in (README) for ole32.dll's CoCreateInstance and the Windows Script Host objects that
 * Function.CreateShortCutOnDesktop uses: the shell object (WshShellClass) and its shortcut object.
 * The shortcut's Save writes the .lnk file at its path as text lines recording TargetPath and
 * IconLocation. Vtables follow src/IWshRuntimeLibrary: IUnknown, IDispatch, then the declared methods. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint16_t WCHAR;
typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;

#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_POINTER ((HRESULT)0x80004003)
#define E_FAIL ((HRESULT)0x80004005)
#define E_OUTOFMEMORY ((HRESULT)0x8007000E)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

static const GUID IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IDispatch = { 0x00020400, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID CLSID_WshShell = { 0x72C24DD5, 0xD70A, 0x438B, { 0x8A, 0x42, 0x98, 0x42, 0x4B, 0x88, 0xAF, 0xB8 } };
static const GUID IID_WshShell = { 0x41904400, 0xBE18, 0x11D3, { 0xA2, 0x8B, 0x00, 0x10, 0x4B, 0xD3, 0x50, 0x90 } };
static const GUID IID_IWshShortcut = { 0xF935DC23, 0x1CF0, 0x11D0, { 0xAD, 0xB9, 0x00, 0xC0, 0x4F, 0xD5, 0x8A, 0x0B } };

typedef struct Object Object;
typedef HRESULT (*Method)();
struct Object
{
    const Method *vtable;
    const GUID *iid;
    int references;
    char *path, *targetPath, *iconLocation;
};

/* A BSTR as UTF-8; the length prefix sits in the 4 bytes before the characters. */
static char *utf8(const WCHAR *text)
{
    uint32_t units = text == NULL ? 0 : ((const uint32_t *)text)[-1] / 2;
    char *out = malloc(units * 3 + 1), *p = out;
    for (uint32_t i = 0; i < units; i++)
    {
        uint32_t c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < units) c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = (char)(0xC0 | c >> 6); *p++ = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { *p++ = (char)(0xE0 | c >> 12); *p++ = (char)(0x80 | (c >> 6 & 0x3F)); *p++ = (char)(0x80 | (c & 0x3F)); }
        else { *p++ = (char)(0xF0 | c >> 18); *p++ = (char)(0x80 | (c >> 12 & 0x3F)); *p++ = (char)(0x80 | (c >> 6 & 0x3F)); *p++ = (char)(0x80 | (c & 0x3F)); }
    }
    *p = '\0';
    return out;
}

static HRESULT QueryInterface(Object *self, const GUID *iid, void **out)
{
    if (out == NULL) return E_POINTER;
    if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) != 0 && memcmp(iid, &IID_IDispatch, sizeof(GUID)) != 0
        && memcmp(iid, self->iid, sizeof(GUID)) != 0)
    {
        *out = NULL;
        return E_NOINTERFACE;
    }
    self->references++;
    *out = self;
    return S_OK;
}

static uint32_t AddRef(Object *self)
{
    return (uint32_t)++self->references;
}

static uint32_t Release(Object *self)
{
    int left = --self->references;
    if (left == 0)
    {
        free(self->path);
        free(self->targetPath);
        free(self->iconLocation);
        free(self);
    }
    return (uint32_t)left;
}

static HRESULT NotImplemented()
{
    return E_NOTIMPL;
}

static HRESULT SetIconLocation(Object *self, const WCHAR *value)
{
    free(self->iconLocation);
    self->iconLocation = utf8(value);
    return S_OK;
}

static HRESULT SetTargetPath(Object *self, const WCHAR *value)
{
    free(self->targetPath);
    self->targetPath = utf8(value);
    return S_OK;
}

static HRESULT Save(Object *self)
{
    FILE *file = fopen(self->path, "w");
    if (file == NULL) return E_FAIL;
    fprintf(file, "TargetPath=%s\nIconLocation=%s\n", self->targetPath ? self->targetPath : "", self->iconLocation ? self->iconLocation : "");
    return fclose(file) == 0 ? S_OK : E_FAIL;
}

/* IWshShortcut: IconLocation get/set, TargetPath get/set, Save. */
static const Method shortcutVtable[] = {
    (Method)QueryInterface, (Method)AddRef, (Method)Release,
    NotImplemented, NotImplemented, NotImplemented, NotImplemented,
    NotImplemented, (Method)SetIconLocation, NotImplemented, (Method)SetTargetPath, (Method)Save };

static Object *create(const Method *vtable, const GUID *iid)
{
    Object *object = calloc(1, sizeof(Object));
    if (object == NULL) return NULL;
    object->vtable = vtable;
    object->iid = iid;
    object->references = 1;
    return object;
}

static HRESULT CreateShortcut(Object *self, const WCHAR *pathLink, Object **out)
{
    (void)self;
    if (out == NULL) return E_POINTER;
    *out = create(shortcutVtable, &IID_IWshShortcut);
    if (*out == NULL) return E_OUTOFMEMORY;
    (*out)->path = utf8(pathLink);
    return S_OK;
}

/* WshShell: CreateShortcut. */
static const Method shellVtable[] = {
    (Method)QueryInterface, (Method)AddRef, (Method)Release,
    NotImplemented, NotImplemented, NotImplemented, NotImplemented,
    (Method)CreateShortcut };

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out)
{
    (void)outer;
    (void)context;
    if (out == NULL) return E_POINTER;
    *out = NULL;
    if (memcmp(clsid, &CLSID_WshShell, sizeof(GUID)) != 0) return REGDB_E_CLASSNOTREG;
    Object *shell = create(shellVtable, &IID_WshShell);
    if (shell == NULL) return E_OUTOFMEMORY;
    HRESULT result = QueryInterface(shell, iid, out);
    Release(shell);
    return result;
}
