/* Plain stand-in for the board SDK's PushFileSource2.dll (built as libPushFileSource2.so); NOT the real DirectShow
 * filter. There is no COM registry under Mono: registering answers S_OK. */
#define EXPORT __attribute__((visibility("default")))

EXPORT int DllRegisterServer(void) { return 0; }
