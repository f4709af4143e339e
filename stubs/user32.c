/*
 * Stand-in for user32.dll (libuser32.so), for running FF14MMP under Mono on Linux.
 * Only the four calls that Util makes. Mono answers 0 for every Process.MainWindowHandle, so
 * any window handle stands for the whole X screen: the client area is the root window, its
 * top-left is the screen's, and its device context is a GDI+ graphics on the root window, which
 * libgdiplus's BitBlt (gdi32.dll under Mono) copies from.
 */
#include <X11/Xlib.h>

typedef struct { int left, top, right, bottom; } RECT;
typedef struct { int x, y; } POINT;

int GdipCreateFromXDrawable_linux(Drawable drawable, Display *display, void **graphics);
int GdipDeleteGraphics(void *graphics);

static Display *display;

static Display *get_display(void)
{
    if (!display)
        display = XOpenDisplay(NULL);
    return display;
}

int GetClientRect(void *hwnd, RECT *rect)
{
    XWindowAttributes attrs;
    Display *d = get_display();
    if (!d || !XGetWindowAttributes(d, DefaultRootWindow(d), &attrs))
        return 0;
    rect->left = rect->top = 0;
    rect->right = attrs.width;
    rect->bottom = attrs.height;
    return 1;
}

int ClientToScreen(void *hwnd, POINT *point)
{
    return 1;
}

void *GetDC(void *hwnd)
{
    void *graphics = NULL;
    Display *d = get_display();
    if (!d || GdipCreateFromXDrawable_linux(DefaultRootWindow(d), d, &graphics) != 0)
        return NULL;
    return graphics;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    return hdc && GdipDeleteGraphics(hdc) == 0;
}
