/* Plain stand-in for the board SDK's DumpFile.dll (built as libDumpFile.so); NOT the real DirectShow
 * filter. There is no COM registry under Mono: registering answers S_OK. */
#define EXPORT __attribute__((visibility("default")))

EXPORT int DllRegisterServer(void) { return 0; }
