/* Stand-in for Windows (renders nothing): one Windows DLL name of the Win32 stand-in (stubs/win32).
 * Mono opens lib<dll>.so for "<dll>.dll"; this library only depends on libwin32standin.so, which holds every
 * entry point and the state they share (dlsym on this library finds them through that dependency). */
const char *win32_standin_dll_name = DLL;
