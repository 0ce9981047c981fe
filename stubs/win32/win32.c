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
#include <strings.h>
#include <sys/stat.h>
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

/* An ANSI (UTF-8) path with backslashes turned into '/'; the caller frees it. */
static char *posix_path(const char *path)
{
	char *out = strdup(path);
	for (char *p = out; *p; p++)
		if (*p == '\\') *p = '/';
	return out;
}

static char *trim(char *s)
{
	while (*s == ' ' || *s == '\t') s++;
	char *end = s + strlen(s);
	while (end > s && (end[-1] == ' ' || end[-1] == '\t' || end[-1] == '\r' || end[-1] == '\n')) *--end = 0;
	return s;
}

/* The lines of a file, without their line ends; *count is 0 for a missing file. */
static char **read_lines(const char *path, int *count)
{
	char **lines = NULL;
	*count = 0;
	FILE *f = fopen(path, "r");
	if (!f) return NULL;
	char *line = NULL;
	size_t cap = 0;
	while (getline(&line, &cap, f) >= 0) {
		line[strcspn(line, "\r\n")] = 0;
		lines = realloc(lines, sizeof *lines * (*count + 1));
		lines[(*count)++] = strdup(line);
	}
	free(line);
	fclose(f);
	return lines;
}

static int is_section(const char *line, const char *section)
{
	char *copy = strdup(line), *t = trim(copy);
	size_t n = strlen(t);
	int match = n >= 2 && t[0] == '[' && t[n - 1] == ']' && (t[n - 1] = 0, strcasecmp(trim(t + 1), section) == 0);
	free(copy);
	return match;
}

static int is_any_section(const char *line)
{
	char *copy = strdup(line), *t = trim(copy);
	int match = t[0] == '[';
	free(copy);
	return match;
}

/* The value of key when the line is "key=value", else NULL; the caller frees it. */
static char *key_value(const char *line, const char *key)
{
	const char *eq = strchr(line, '=');
	if (!eq) return NULL;
	char *name = strndup(line, eq - line);
	int match = strcasecmp(trim(name), key) == 0;
	free(name);
	if (!match) return NULL;
	char *value = strdup(eq + 1), *t = strdup(trim(value));
	free(value);
	return t;
}

/* kernel32: INI files. Section and key names match without case; other lines stay. */
int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size, const char *file)
{
	char *path = posix_path(file);
	int count, in_section = 0;
	char **lines = read_lines(path, &count);
	const char *found = def ? def : "";
	char *value = NULL;
	for (int i = 0; i < count && !value; i++) {
		if (is_any_section(lines[i])) in_section = is_section(lines[i], section);
		else if (in_section) value = key_value(lines[i], key);
	}
	if (value) found = value;
	int n = 0;
	if (size > 0) {
		n = strlen(found) < (size_t)size ? (int)strlen(found) : size - 1;
		memcpy(buffer, found, n);
		buffer[n] = 0;
	}
	free(value);
	for (int i = 0; i < count; i++) free(lines[i]);
	free(lines);
	free(path);
	return n;
}

/* A null value removes the key, a null key the whole section. */
int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
	char *path = posix_path(file);
	int count, in_section = 0, section_line = -1, key_line = -1, section_end = -1;
	char **lines = read_lines(path, &count);
	for (int i = 0; i < count; i++) {
		if (is_any_section(lines[i])) {
			in_section = section_line < 0 && is_section(lines[i], section);
			if (in_section) section_line = i;
		} else if (in_section) {
			char *v = key ? key_value(lines[i], key) : NULL;
			if (v && key_line < 0) key_line = i;
			free(v);
			if (trim(lines[i])[0]) section_end = i;
		}
	}
	if (section_line >= 0 && section_end < 0) section_end = section_line;
	FILE *f = fopen(path, "w");
	if (!f) {
		free(path);
		return 0;
	}
	char *entry = NULL;
	if (key && value) {
		entry = malloc(strlen(key) + strlen(value) + 2);
		sprintf(entry, "%s=%s", key, value);
	}
	for (int i = 0; i < count; i++) {
		int skip = (i == key_line && entry == NULL) || (!key && section_line >= 0 && i >= section_line && i <= section_end);
		if (i == key_line && entry) fprintf(f, "%s\r\n", entry);
		else if (!skip) fprintf(f, "%s\r\n", lines[i]);
		if (i == section_end && key_line < 0 && entry) fprintf(f, "%s\r\n", entry);
	}
	if (section_line < 0 && entry) fprintf(f, "[%s]\r\n%s\r\n", section, entry);
	fclose(f);
	free(entry);
	for (int i = 0; i < count; i++) free(lines[i]);
	free(lines);
	free(path);
	return 1;
}

/* kernel32: a symbolic link named link that points at target. */
int CreateSymbolicLink(const wchar16 *link, const wchar16 *target, uint32_t flags)
{
	char *l = from_utf16(link), *t = from_utf16(target);
	int ok = symlink(t, l) == 0;
	free(l);
	free(t);
	return ok;
}

/* shell32: the common Start Menu (0x16), common Desktop (0x19) and Fonts (0x14) folders, under
   $HOME; they are made when missing. */
static int special_folder(int csidl, char *buffer)
{
	const char *name = csidl == 0x16 ? "StartMenu" : csidl == 0x19 ? "Desktop" : csidl == 0x14 ? ".fonts" : NULL;
	const char *home = getenv("HOME");
	if (!name || !home) return 0;
	snprintf(buffer, 260, "%s/%s", home, name);
	mkdir(buffer, 0755);
	return 1;
}

int SHGetSpecialFolderPath(void *hwnd, char *buffer, int csidl, int create)
{
	return special_folder(csidl, buffer);
}

/* S_OK, or E_FAIL for a folder it does not know. */
int SHGetFolderPath(void *hwnd, int csidl, void *token, int flags, char *buffer)
{
	return special_folder(csidl, buffer) ? 0 : (int)0x80004005;
}

/* gdi32: the number of fonts the file adds; fontconfig finds the copied file by itself. */
int AddFontResourceW(const wchar16 *file)
{
	char *path = from_utf16(file);
	int ok = access(path, R_OK) == 0;
	free(path);
	return ok;
}

/* user32: there is no window system to post to; the message is accepted. */
int PostMessage(void *hwnd, uint32_t msg, void *wparam, void *lparam)
{
	return 1;
}
