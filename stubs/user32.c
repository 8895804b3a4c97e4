/*
 * Stand-in for Windows' user32.dll under Mono on Linux; it is not part of the library.
 * RegisterHotKey keeps each registration and refuses a modifiers-and-key pair that any window
 * already holds, as Windows does. GetForegroundWindow answers the window last given to
 * SetForegroundWindow, and 0 before any.
 */
#define MAX_HOTKEYS 1024

static struct { unsigned int modifiers, key; } hotkeys[MAX_HOTKEYS];
static int hotkeyCount;
static void *foreground;

int RegisterHotKey(void *hWnd, int id, unsigned int modifiers, unsigned int key)
{
    for (int i = 0; i < hotkeyCount; i++)
        if (hotkeys[i].modifiers == modifiers && hotkeys[i].key == key)
            return 0;
    if (hotkeyCount == MAX_HOTKEYS)
        return 0;
    hotkeys[hotkeyCount].modifiers = modifiers;
    hotkeys[hotkeyCount].key = key;
    hotkeyCount++;
    return 1;
}

void *GetForegroundWindow(void)
{
    return foreground;
}

int SetForegroundWindow(void *hWnd)
{
    foreground = hWnd;
    return 1;
}
