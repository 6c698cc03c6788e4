/* Stand-in for Windows's kernel32.dll OutputDebugString: the message goes to stderr, where a debugger would show it. */
#include <stdio.h>

void OutputDebugString(const char *message)
{
    fprintf(stderr, "%s\n", message);
}
