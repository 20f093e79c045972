/* Stand-in for Windows shell32.dll (loaded by Mono as libshell32.so): SHBrowseForFolder and
 * SHGetPathFromIDList, called through DllImport in Excel2007InterfaceClass.cs.
 * There is no shell folder dialog here: the browse is always cancelled. */
void *SHBrowseForFolder(void *lpbi)
{
    (void)lpbi;
    return 0;
}

int SHGetPathFromIDList(void *pidl, char *pszPath)
{
    (void)pidl; (void)pszPath;
    return 0;
}
