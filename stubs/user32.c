/*
 * Stand-in for Windows' user32.dll, the host OS's window library, which Linux doesn't have.
 * Built into user32.dll.so, the file that .NET loads here for DllImport("user32.dll").
 * FindWindow answers with a handle for this process's window; MessageBox prints its caption and
 * text and answers OK, as a user who clicks OK would.
 */
#include <stdio.h>
#include <stdint.h>
#include <unistd.h>

#define IDOK 1

/* The one window that the host gives this process: its handle is the process id, never zero. */
void *FindWindow (const char *className, const char *windowName)
{
	return (void *)(intptr_t)getpid();
}

int MessageBox (void *owner, const char *text, const char *caption, unsigned int type)
{
	printf("[%s] %s\n", caption, text);
	fflush(stdout);
	return IDOK;
}
