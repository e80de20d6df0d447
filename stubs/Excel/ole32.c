/* Stand-in for Windows' COM runtime (ole32) and Excel: CoCreateInstance hands out one
   Excel Application object whose property setters print what they are given. */
#include <stdio.h>
#include <string.h>

typedef struct { unsigned int data1; unsigned short data2, data3; unsigned char data4[8]; } GUID;
typedef struct { void **vtable; unsigned int references; } Application;

static const GUID CLSID_ExcelApplication = {0x00024500, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IUnknown = {0, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_Application = {0x000208D5, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};

static int QueryInterface(Application *self, const GUID *iid, void **result)
{
    if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) && memcmp(iid, &IID_Application, sizeof(GUID)))
    {
        *result = NULL;
        return (int)0x80004002; /* E_NOINTERFACE */
    }
    *result = self;
    self->references++;
    return 0;
}

static unsigned int AddRef(Application *self) { return ++self->references; }
static unsigned int Release(Application *self) { return --self->references; }

static int SetProperty(const char *name, short value)
{
    printf("Excel.Application.%s = %s\n", name, value ? "True" : "False");
    fflush(stdout);
    return 0;
}

static int SetVisible(Application *self, short value) { return SetProperty("Visible", value); }
static int SetUserControl(Application *self, short value) { return SetProperty("UserControl", value); }

static void *vtable[] = {QueryInterface, AddRef, Release, SetVisible, SetUserControl};
static Application excel = {vtable, 0};

int CoCreateInstance(const GUID *clsid, void *outer, unsigned int context, const GUID *iid, void **result)
{
    if (memcmp(clsid, &CLSID_ExcelApplication, sizeof(GUID)))
    {
        *result = NULL;
        return (int)0x80040154; /* REGDB_E_CLASSNOTREG */
    }
    return QueryInterface(&excel, iid, result);
}
