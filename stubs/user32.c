/*
 * Stand-in for USER32.DLL, the Windows window manager, which does not exist here. It keeps each
 * window's vertical scroll position for GetScrollPos, GetScrollRange and the WM_VSCROLL message
 * that FormMain sends, and writes each such scroll as one line on standard error so that a run
 * can see it. It moves no real scroll bar.
 */
#include <stdio.h>

#define MAX_WINDOWS 16
#define WM_VSCROLL 0x0115
#define SB_THUMBPOSITION 4

static struct {
	void *hwnd;
	int pos;
} windows[MAX_WINDOWS];

static int *scrollpos(void *hwnd)
{
	for (int i = 0; i < MAX_WINDOWS; i++) {
		if (windows[i].hwnd == hwnd) return &windows[i].pos;
		if (!windows[i].hwnd) {
			windows[i].hwnd = hwnd;
			return &windows[i].pos;
		}
	}
	return &windows[MAX_WINDOWS - 1].pos;
}

int GetScrollPos(void *hwnd, int bar)
{
	(void)bar;
	return *scrollpos(hwnd);
}

/* A standard scroll bar's default range. */
int GetScrollRange(void *hwnd, int bar, int *min, int *max)
{
	(void)hwnd, (void)bar;
	*min = 0;
	*max = 100;
	return 1;
}

int SendMessageA(void *hwnd, int msg, int wparam, void *lparam)
{
	(void)lparam;
	if (msg == WM_VSCROLL && (wparam & 0xFFFF) == SB_THUMBPOSITION) {
		*scrollpos(hwnd) = (wparam >> 16) & 0xFFFF;
		fprintf(stderr, "WM_VSCROLL %p SB_THUMBPOSITION %d\n", hwnd, (wparam >> 16) & 0xFFFF);
	}
	return 0;
}
