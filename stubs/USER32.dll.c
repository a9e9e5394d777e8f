/* Stand-in for USER32.dll, the Windows window system, built as libUSER32.dll.so: nothing is drawn.
   A window is its class's procedure. The keyboard is standard input: each key comes as WM_KEYDOWN with its
   virtual-key code, without waiting for Enter at a terminal, and the end of input is the window being closed
   (WM_DESTROY). Structures have their Windows x64 layout. */
#include <ctype.h>
#include <poll.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

#define WM_DESTROY 0x0002
#define WM_QUIT 0x0012
#define WM_NCCREATE 0x0081
#define WM_KEYDOWN 0x0100
#define VK_RETURN 13
#define MAX_WINDOWS 8

typedef int64_t (*WNDPROC)(void *hwnd, uint32_t msg, uint64_t wParam, int64_t lParam);

typedef struct
{
	uint32_t style;
	WNDPROC lpfnWndProc;
	int32_t cbClsExtra, cbWndExtra;
	void *hInstance, *hIcon, *hCursor, *hbrBackground;
	const char *lpszMenuName, *lpszClassName;
} WNDCLASSA;

typedef struct
{
	void *lpCreateParams, *hInstance, *hMenu, *hwndParent;
	int32_t cy, cx, y, x, style;
	const char *lpszName, *lpszClass;
	uint32_t dwExStyle;
} CREATESTRUCTA;

typedef struct
{
	void *hwnd;
	uint32_t message;
	uint64_t wParam;
	int64_t lParam;
	uint32_t time;
	int32_t x, y;
	uint32_t lPrivate;
} MSG;

static struct
{
	char name[64];
	WNDPROC proc;
} classes[MAX_WINDOWS];
static struct window
{
	WNDPROC proc;
	int visible;
	char text[64];
} windows[MAX_WINDOWS], *focus;
static int class_count, window_count, quit, quit_code, closed, keyboard_set;
static struct termios terminal;

uint16_t RegisterClassA(const WNDCLASSA *wc)
{
	if (class_count == MAX_WINDOWS)
		return 0;
	strncpy(classes[class_count].name, wc->lpszClassName, sizeof classes[0].name - 1);
	classes[class_count].proc = wc->lpfnWndProc;
	return ++class_count;
}

/* The window procedure gets WM_NCCREATE with the creation parameters; it can refuse the window. */
void *CreateWindowExA(uint32_t exStyle, const char *className, const char *windowName, uint32_t style, int32_t x, int32_t y,
	int32_t width, int32_t height, void *parent, void *menu, void *instance, void *param)
{
	CREATESTRUCTA cs = { param, instance, menu, parent, height, width, y, x, (int32_t)style, windowName, className, exStyle };
	struct window *w = &windows[window_count];
	for (int i = 0; i < class_count && window_count < MAX_WINDOWS; i++)
		if (strcmp(classes[i].name, className) == 0)
		{
			w->proc = classes[i].proc;
			if (!w->proc(w, WM_NCCREATE, 0, (intptr_t)&cs))
				return NULL;
			window_count++;
			return focus = w;
		}
	return NULL;
}

int32_t ShowWindow(struct window *w, int32_t cmdShow)
{
	int was = w->visible;
	w->visible = cmdShow != 0;
	return was;
}

int32_t UpdateWindow(struct window *w)
{
	return w != NULL;
}

int32_t TranslateMessage(const MSG *msg)
{
	return msg->message == WM_KEYDOWN;
}

int64_t DispatchMessageA(const MSG *msg)
{
	struct window *w = msg->hwnd;
	return w ? w->proc(w, msg->message, msg->wParam, msg->lParam) : 0;
}

/* WM_NCCREATE takes the window's text from the creation parameters; other messages need nothing here. */
int64_t DefWindowProcA(struct window *w, uint32_t msg, uint64_t wParam, int64_t lParam)
{
	if (msg != WM_NCCREATE)
		return 0;
	strncpy(w->text, ((const CREATESTRUCTA *)lParam)->lpszName, sizeof w->text - 1);
	return 1;
}

void PostQuitMessage(int32_t exitCode)
{
	quit = 1;
	quit_code = exitCode;
}

static void restore_keyboard(void)
{
	tcsetattr(0, TCSANOW, &terminal);
}

/* Once: at a terminal, keys arrive as they are pressed, unechoed, until the program exits. */
static void set_keyboard(void)
{
	struct termios t;
	if (keyboard_set++ || tcgetattr(0, &terminal) != 0)
		return;
	t = terminal;
	t.c_lflag &= ~(ICANON | ECHO);
	tcsetattr(0, TCSANOW, &t);
	atexit(restore_keyboard);
}

/* Messages are always removed. Keys and the end of input reach only a peek with no filter. */
int32_t PeekMessageA(MSG *msg, void *hwnd, uint32_t filterMin, uint32_t filterMax, uint32_t remove)
{
	struct pollfd input = { 0, POLLIN, 0 };
	unsigned char key;
	memset(msg, 0, sizeof *msg);
	if (quit && ((!filterMin && !filterMax) || (filterMin <= WM_QUIT && WM_QUIT <= filterMax)))
	{
		quit = 0;
		msg->message = WM_QUIT;
		msg->wParam = quit_code;
		return 1;
	}
	if (closed || filterMin || filterMax)
		return 0;
	set_keyboard();
	if (poll(&input, 1, 0) <= 0)
		return 0;
	msg->hwnd = focus;
	if (read(0, &key, 1) != 1)
	{
		closed = 1;
		msg->message = WM_DESTROY;
		return 1;
	}
	msg->message = WM_KEYDOWN;
	msg->wParam = key == '\n' ? VK_RETURN : toupper(key);
	return 1;
}
