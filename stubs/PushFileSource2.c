/* Plain stand-in for the board SDK's PushFileSource2.dll (built as libPushFileSource2.so); NOT the real DirectShow
 * filter. There is no COM registry under Mono: registering and unregistering answer S_OK.
 * The caller imports the entry points as DllRegisterServer and DllUnRegisterServer.
 * See /work/shared/DEVICE.md. */
#define EXPORT __attribute__((visibility("default")))

EXPORT int DllRegisterServer(void) { return 0; }
EXPORT int DllUnRegisterServer(void) { return 0; }
