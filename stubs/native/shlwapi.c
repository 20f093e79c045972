/* Stand-in for Windows shlwapi.dll (loaded by Mono as libshlwapi.so):
 * PathIsNetworkPath, called through DllImport in Excel2007InterfaceClass.cs.
 * Mono marshals the C# string as a UTF-8 char*; a UNC path (\\server or //server) is a network path. */
int PathIsNetworkPath(const char *path)
{
    return path != 0 && (path[0] == '\\' || path[0] == '/') && path[1] == path[0];
}
