/* Stand-in for Windows' WtsApi32.dll: a plain stand-in so the app's code runs
 * on Linux; not the real thing. Session notifications are never sent; the
 * calls just report success. */
int WTSRegisterSessionNotification(void *hwnd, unsigned int flags) { return 1; }
int WTSUnRegisterSessionNotification(void *hwnd) { return 1; }
