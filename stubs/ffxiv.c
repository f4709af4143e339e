/*
 * Stand-in for the game client, for running FF14MMP on Linux. Built as an executable named
 * ffxiv, the process name the program watches for. It opens a window at the screen's top-left
 * that shows the PPM (P6) picture named on its command line, and shows it again whenever that
 * file changes, so a duty pop-up can be made to appear by writing another picture over it.
 * It runs until it is ended.
 */
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/stat.h>
#include <unistd.h>

static int width, height;
static unsigned char *pixels; /* 32-bit BGRX, as a 24-bit TrueColor visual takes it */

/* Reads the picture; keeps the last one when the file cannot be read whole (still being written). */
static int load(const char *path)
{
    int w, h, max;
    FILE *f = fopen(path, "rb");
    if (!f)
        return 0;
    if (fscanf(f, "P6 %d %d %d", &w, &h, &max) != 3 || w <= 0 || h <= 0 || max != 255) {
        fclose(f);
        return 0;
    }
    fgetc(f);
    unsigned char *rgb = malloc((size_t)w * h * 3);
    unsigned char *bgrx = malloc((size_t)w * h * 4);
    if (fread(rgb, 3, (size_t)w * h, f) != (size_t)w * h) {
        free(rgb);
        free(bgrx);
        fclose(f);
        return 0;
    }
    fclose(f);
    for (long i = 0; i < (long)w * h; i++) {
        bgrx[i * 4] = rgb[i * 3 + 2];
        bgrx[i * 4 + 1] = rgb[i * 3 + 1];
        bgrx[i * 4 + 2] = rgb[i * 3];
        bgrx[i * 4 + 3] = 0;
    }
    free(rgb);
    free(pixels);
    pixels = bgrx;
    width = w;
    height = h;
    return 1;
}

int main(int argc, char **argv)
{
    if (argc != 2) {
        fprintf(stderr, "usage: %s PICTURE.ppm\n", argv[0]);
        return 2;
    }
    Display *d = XOpenDisplay(NULL);
    if (!d) {
        fprintf(stderr, "ffxiv: cannot open the display\n");
        return 1;
    }
    struct stat st;
    struct timespec shown;
    while (stat(argv[1], &st) != 0 || !load(argv[1]))
        usleep(100000);
    shown = st.st_mtim;

    int screen = DefaultScreen(d);
    XSetWindowAttributes attrs;
    attrs.override_redirect = True;
    Window win = XCreateWindow(d, RootWindow(d, screen), 0, 0, width, height, 0, CopyFromParent,
                               InputOutput, CopyFromParent, CWOverrideRedirect, &attrs);
    XStoreName(d, win, "ffxiv");
    XSelectInput(d, win, ExposureMask);
    XMapWindow(d, win);
    GC gc = DefaultGC(d, screen);

    for (;;) {
        int redraw = 0;
        while (XPending(d)) {
            XEvent ev;
            XNextEvent(d, &ev);
            if (ev.type == Expose)
                redraw = 1;
        }
        if (stat(argv[1], &st) == 0 && (st.st_mtim.tv_sec != shown.tv_sec || st.st_mtim.tv_nsec != shown.tv_nsec) &&
            load(argv[1])) {
            shown = st.st_mtim;
            XResizeWindow(d, win, width, height);
            redraw = 1;
        }
        if (redraw) {
            XImage *img = XCreateImage(d, DefaultVisual(d, screen), 24, ZPixmap, 0, (char *)pixels,
                                       width, height, 32, 0);
            XPutImage(d, win, gc, img, 0, 0, 0, 0, width, height);
            img->data = NULL;
            XDestroyImage(img);
            XFlush(d);
        }
        usleep(100000);
    }
}
