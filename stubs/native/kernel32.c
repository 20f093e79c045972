/* Stand-in for Windows Kernel32.dll: Beep, called through DllImport in Excel2007InterfaceClass.cs.
 * Makes no sound, reports success. Mono's /etc/mono/config maps kernel32.dll to "__Internal" (the
 * process's own symbols), so libKernel32.so is loaded through LD_PRELOAD, not found by name. */
int Beep(unsigned int dwFreq, unsigned int dwDuration)
{
    (void)dwFreq; (void)dwDuration;
    return 1;
}
