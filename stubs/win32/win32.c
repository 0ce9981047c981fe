/*
 * Stand-in for the Windows API on this machine: the functions that the code's DllImports call,
 * doing the real work with POSIX calls. Strings declared CharSet.Unicode arrive as UTF-16, the
 * others as UTF-8. Errors are left in errno, which Marshal.GetLastWin32Error() reads under Mono.
 */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef uint16_t wchar16;

/* UTF-16 to a newly allocated UTF-8 string, backslashes turned into '/'. */
static char *from_utf16(const wchar16 *s)
{
	size_t n = 0;
	while (s[n]) n++;
	char *out = malloc(n * 3 + 1), *p = out;
	for (size_t i = 0; i < n; i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c == '\\') c = '/';
		if (c < 0x80) *p++ = c;
		else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
		else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | (c >> 12 & 0x3F); *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
	}
	*p = 0;
	return out;
}

/* UTF-8 into a UTF-16 buffer of size units; returns the units needed without the terminator. */
static int to_utf16(const char *s, wchar16 *out, int size)
{
	int n = 0;
	const unsigned char *p = (const unsigned char *)s;
	while (*p) {
		uint32_t c = *p++;
		if (c >= 0xF0) { c = (c & 0x07) << 18 | (p[0] & 0x3F) << 12 | (p[1] & 0x3F) << 6 | (p[2] & 0x3F); p += 3; }
		else if (c >= 0xE0) { c = (c & 0x0F) << 12 | (p[0] & 0x3F) << 6 | (p[1] & 0x3F); p += 2; }
		else if (c >= 0xC0) { c = (c & 0x1F) << 6 | (p[0] & 0x3F); p += 1; }
		if (c >= 0x10000) {
			if (n + 2 < size) { out[n] = 0xD800 + ((c - 0x10000) >> 10); out[n + 1] = 0xDC00 + ((c - 0x10000) & 0x3FF); }
			n += 2;
		} else {
			if (n + 1 < size) out[n] = c;
			n++;
		}
	}
	if (n < size) out[n] = 0;
	return n;
}

/* kernel32: a file or folder opened as a descriptor, which is the handle. */
intptr_t CreateFileW(const wchar16 *name, uint32_t access, uint32_t share, void *security,
	uint32_t disposition, uint32_t flags, void *templ)
{
	char *path = from_utf16(name);
	int fd = open(path, O_RDONLY);
	free(path);
	return fd;
}

int CloseHandle(intptr_t handle)
{
	return close((int)handle) == 0;
}

/* The descriptor's real path; the size needed, terminator included, when the buffer is short. */
int GetFinalPathNameByHandleW(intptr_t handle, wchar16 *buffer, int size, int flags)
{
	char link[64], target[4096];
	snprintf(link, sizeof link, "/proc/self/fd/%d", (int)handle);
	ssize_t len = readlink(link, target, sizeof target - 1);
	if (len < 0) return 0;
	target[len] = 0;
	int n = to_utf16(target, buffer, size);
	return n < size ? n : n + 1;
}

/* Remote protocol information: as on Windows, a file that is not remote gives
   ERROR_INVALID_PARAMETER. */
int GetFileInformationByHandleEx(intptr_t handle, int infoClass, void *info, int size)
{
	errno = fcntl((int)handle, F_GETFD) < 0 ? EBADF : 87;
	return 0;
}
