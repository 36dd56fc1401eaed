/* Stand-in for the Windows winmm.dll: only sndPlaySound, which 004 ValleZo's overspend warning calls.
   Mapped in by Mono's dllmap (004_ValleZo/App.config); built by ValleZo.csproj (cc -shared).
   Plays the .wav file (backslashes turned into slashes) with aplay in the background; returns 1 when started,
   0 when the file is missing (as the Windows call does). */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

int sndPlaySound(const char *sound, int flags)
{
	char *path, *p;
	if (sound == NULL)
		return 0;
	path = strdup(sound);
	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
	if (access(path, R_OK) != 0) {
		free(path);
		return 0;
	}
	if (fork() == 0) {
		execlp("aplay", "aplay", "-q", path, (char *)NULL);
		_exit(127);
	}
	free(path);
	return 1;
}
