/*
 * Stand-in for the two functions of Windows' user32.dll that the add-in calls (keybd_event and
 * SendMessageA). Mono's DllImport is pointed here by DuctConnectOperation.dll.config.
 *
 * There is no Windows message queue: an Escape key press is kept as a pending flag that the Revit
 * stand-in's pick loop takes (hvac_user32_take_escape), which is how the add-in's palettes cancel
 * a pending pick in Revit. SendMessageA (focus and activate messages to the main window) has no
 * effect and returns 0.
 */
#include <stdint.h>

#define VK_ESCAPE 0x1B
#define KEYEVENTF_KEYUP 0x0002

static volatile int pending_escape = 0;

void keybd_event(unsigned char vk, unsigned char scan, int flags, int extra)
{
    (void)scan;
    (void)extra;
    if (vk == VK_ESCAPE && !(flags & KEYEVENTF_KEYUP))
        pending_escape = 1;
}

intptr_t SendMessageA(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    (void)hwnd;
    (void)msg;
    (void)wparam;
    (void)lparam;
    return 0;
}

/* Returns 1 and clears the flag when an Escape press is pending, else 0. */
int hvac_user32_take_escape(void)
{
    int was = pending_escape;
    pending_escape = 0;
    return was;
}
