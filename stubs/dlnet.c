/*
 * Stand-in for dlnet.dll, the native network library that this project does not hold and that
 * can't be had. It has only the two functions that the program calls: InitLib at start and FreeLib
 * at exit. They hold no state, so both do nothing. Build it into dlnet.dll beside the program.
 */
#ifdef _WIN32
#define DLNET_API __declspec(dllexport)
#else
#define DLNET_API
#endif

DLNET_API void InitLib(void)
{
}

DLNET_API void FreeLib(void)
{
}
