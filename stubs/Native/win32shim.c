/* Stands in for the few Win32 calls (user32, kernel32, Shcore) that the plug-in makes, mapped here by
   BCF_Manager.dll.config. Windows of the Mono WinForms driver have no native message queue, so
   messages are not delivered (SendMessage gives 0, PeekMessage finds none); window longs and the
   error mode are kept per process; DPI is the standard 96. */
#include "swig.h"
typedef struct { void *hwnd; int index; long value; } WindowLong;
static WindowLong longs[64];
static unsigned error_mode;
EXPORT void *SendMessage(void *hwnd, int msg, void *wparam, void *lparam) { return NULL; }
EXPORT void *SendMessageW(void *hwnd, int msg, void *wparam, void *lparam) { return NULL; }
EXPORT int PeekMessage(void *msg, void *hwnd, unsigned first, unsigned last, unsigned remove) { return 0; }
EXPORT int PeekMessageW(void *msg, void *hwnd, unsigned first, unsigned last, unsigned remove) { return 0; }
EXPORT int SetForegroundWindow(void *hwnd) { return hwnd != NULL; }
EXPORT int LockWindowUpdate(void *hwnd) { return 1; }
EXPORT uint32_t GetDpiForWindow(void *hwnd) { return 96; }
EXPORT void *MonitorFromWindow(void *hwnd, uint32_t flags) { return (void *)1; }
EXPORT int GetDpiForMonitor(void *monitor, int type, uint32_t *x, uint32_t *y) { *x = *y = 96; return 0; }
EXPORT long SetWindowLong(void *hwnd, int index, long value) {
  WindowLong *free_slot = NULL;
  for (int i = 0; i < 64; i++) {
    if (longs[i].hwnd == hwnd && longs[i].index == index) { long old = longs[i].value; longs[i].value = value; return old; }
    if (!longs[i].hwnd && !free_slot) free_slot = &longs[i];
  }
  if (free_slot) { free_slot->hwnd = hwnd; free_slot->index = index; free_slot->value = value; }
  return 0;
}
EXPORT long SetWindowLongW(void *hwnd, int index, long value) { return SetWindowLong(hwnd, index, value); }
EXPORT unsigned SetErrorMode(unsigned mode) { unsigned old = error_mode; error_mode = mode; return old; }
EXPORT unsigned GetErrorMode(void) { return error_mode; }
