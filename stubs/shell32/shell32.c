/* Stand-in for the Windows shell32.dll: only ShellExecute, which 003 SysManager's Help menu calls.
   Mapped in by Mono's dllmap (003_SysManager/SysManager.exe.config); built by SysManager.csproj (cc -shared).
   Hands the file (backslashes turned into slashes) to xdg-open; returns 42 when started, 2 when the file is missing
   (the Windows convention: above 32 means success). */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

int ShellExecute(void *hwnd, const char *op, const char *file, const char *params, const char *dir, long long show)
{
	char *path, *p;
	if (file == NULL)
		return 2;
	path = strdup(file);
	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
	if (access(path, F_OK) != 0) {
		free(path);
		return 2;
	}
	if (fork() == 0) {
		execlp("xdg-open", "xdg-open", path, (char *)NULL);
		_exit(127);
	}
	free(path);
	return 42;
}
