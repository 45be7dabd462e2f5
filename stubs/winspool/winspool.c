/*
 * Stand-in for the Windows print spooler (winspool.drv), GDI's printer escapes (gdi32.dll) and the
 * kernel32 helpers that the printer setup (Win32.API in LANNERIX.Client.PIC.Printer) and printing
 * (Print.cs in LANNERIX.Client.PIC.Business) call, for runs under Mono. Mono reaches it through the
 * <dllmap> entries in LANNERIX.Client.PIC.Printer.dll.config and LANNERIX.Client.PIC.Business.dll.config.
 *
 * It keeps its state in the folder named by PIC_SPOOLER_DIR (default: $TMPDIR/pic-spooler, else
 * /tmp/pic-spooler), so that a later process sees what an earlier one installed:
 *   monitors/NAME          a monitor (its DLL name)         ports/NAME     a port (its monitor)
 *   drivers/ENV/NAME       a printer driver                 driver-files/  the driver directory
 *   printers/NAME/port, driver, comment, data/VALUE (printer data), job (the bytes printed to it)
 *   system/                the system directory
 * Adding a port also creates its key where Mono keeps HKEY_LOCAL_MACHINE ($MONO_REGISTRY_PATH, else
 * /etc/mono/registry), as the port monitor's registry key the program reads.
 * Strings of the W entry points are UTF-16, those of the A entry points UTF-8; a handle is a small
 * block naming a printer or a monitor (",XcvMonitor NAME").
 */
#include <dirent.h>
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

typedef uint16_t WCHAR;
typedef uint32_t DWORD;
typedef int32_t BOOL;

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_ALREADY_EXISTS 183
#define ERROR_MORE_DATA 234
#define ERROR_UNKNOWN_PRINTER_DRIVER 1797
#define ERROR_UNKNOWN_PORT 1796
#define ERROR_INVALID_PRINTER_NAME 1801
#define ERROR_PRINTER_ALREADY_EXISTS 1802
#define ERROR_UNKNOWN_PRINT_MONITOR 3000
#define ERROR_PRINT_MONITOR_ALREADY_INSTALLED 3006

static __thread DWORD last_error;

static BOOL fail(DWORD error) { last_error = error; return 0; }

DWORD GetLastError(void) { return last_error; }

/* ---- strings and files ---- */

static char *narrow(const WCHAR *w)
{
	static __thread char buf[4][1024];
	static __thread int next;
	char *out = buf[next++ % 4], *p = out;
	if (!w) return NULL;
	for (; *w && p < out + sizeof buf[0] - 4; w++) {
		uint32_t c = *w;
		if (c >= 0xD800 && c < 0xDC00 && w[1] >= 0xDC00 && w[1] < 0xE000) { c = 0x10000 + ((c - 0xD800) << 10) + (w[1] - 0xDC00); w++; }
		if (c < 0x80) *p++ = c;
		else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F); }
		else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | ((c >> 12) & 0x3F); *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F); }
	}
	*p = 0;
	return out;
}

/* Copies a UTF-8 string into a UTF-16 buffer of cch characters; returns the characters written. */
static DWORD widen(const char *s, WCHAR *out, DWORD cch)
{
	DWORD n = 0;
	for (; *s && n + 1 < cch; n++) {
		unsigned char c = *s++;
		uint32_t u = c;
		if (c >= 0xE0) { u = (c & 0x0F) << 12 | (s[0] & 0x3F) << 6 | (s[1] & 0x3F); s += 2; }
		else if (c >= 0xC0) { u = (c & 0x1F) << 6 | (s[0] & 0x3F); s += 1; }
		out[n] = u;
	}
	if (cch) out[n] = 0;
	return n;
}

static const char *state(const char *fmt, const char *a, const char *b)
{
	static __thread char path[4][1024];
	static __thread int next;
	char *out = path[next++ % 4], rel[900];
	const char *root = getenv("PIC_SPOOLER_DIR"), *tmp = getenv("TMPDIR");
	snprintf(rel, sizeof rel, fmt, a ? a : "", b ? b : "");
	if (root && *root) snprintf(out, sizeof path[0], "%s/%s", root, rel);
	else snprintf(out, sizeof path[0], "%s/pic-spooler/%s", tmp && *tmp ? tmp : "/tmp", rel);
	return out;
}

static void make_dirs(const char *path)
{
	char p[1024];
	snprintf(p, sizeof p, "%s", path);
	for (char *s = p + 1; *s; s++) if (*s == '/') { *s = 0; mkdir(p, 0755); *s = '/'; }
	mkdir(p, 0755);
}

static int exists(const char *path) { struct stat st; return stat(path, &st) == 0; }

static void write_file(const char *path, const void *data, size_t len, const char *mode)
{
	char dir[1024];
	snprintf(dir, sizeof dir, "%s", path);
	*strrchr(dir, '/') = 0;
	make_dirs(dir);
	FILE *f = fopen(path, mode);
	if (f) { fwrite(data, 1, len, f); fclose(f); }
}

static size_t read_file(const char *path, char *buf, size_t size)
{
	FILE *f = fopen(path, "rb");
	size_t n = 0;
	if (f) { n = fread(buf, 1, size - 1, f); fclose(f); }
	buf[n] = 0;
	return n;
}

static void remove_tree(const char *path)
{
	DIR *d = opendir(path);
	if (d) {
		struct dirent *e;
		char child[1024];
		while ((e = readdir(d))) {
			if (!strcmp(e->d_name, ".") || !strcmp(e->d_name, "..")) continue;
			snprintf(child, sizeof child, "%s/%s", path, e->d_name);
			remove_tree(child);
		}
		closedir(d);
		rmdir(path);
	} else {
		unlink(path);
	}
}

static const char *current_environment(void) { return sizeof(void *) == 8 ? "Windows x64" : "Windows NT x86"; }

/* ---- handles ---- */

typedef struct { int xcv; char name[512]; } HANDLE_BLOCK;

static void *open_handle(const char *name)
{
	HANDLE_BLOCK *h;
	int xcv = !strncmp(name, ",XcvMonitor ", 12);
	const char *target = xcv ? name + 12 : name;
	if (!exists(state(xcv ? "monitors/%s" : "printers/%s", target, NULL))) return NULL;
	h = calloc(1, sizeof *h);
	h->xcv = xcv;
	snprintf(h->name, sizeof h->name, "%s", target);
	return h;
}

static BOOL open_printer(const char *name, void **ph)
{
	*ph = name ? open_handle(name) : NULL;
	return *ph ? 1 : fail(ERROR_INVALID_PRINTER_NAME);
}

BOOL OpenPrinterW(const WCHAR *name, void **ph, void *defaults) { return open_printer(narrow(name), ph); }
BOOL OpenPrinterA(const char *name, void **ph, void *defaults) { return open_printer(name, ph); }
BOOL ClosePrinter(void *h) { free(h); return 1; }

/* ---- monitors ---- */

BOOL AddMonitorW(const WCHAR *server, DWORD level, WCHAR **info /* MONITOR_INFO_2W */)
{
	const char *path = state("monitors/%s", narrow(info[0]), NULL), *dll = narrow(info[2]);
	if (level != 2) return fail(ERROR_INVALID_PARAMETER);
	if (exists(path)) return fail(ERROR_PRINT_MONITOR_ALREADY_INSTALLED);
	write_file(path, dll, strlen(dll), "w");
	return 1;
}

BOOL DeleteMonitorW(const WCHAR *server, const WCHAR *env, const WCHAR *name)
{
	const char *path = state("monitors/%s", narrow(name), NULL);
	if (!exists(path)) return fail(ERROR_UNKNOWN_PRINT_MONITOR);
	remove_tree(path);
	return 1;
}

/*
 * Fills an array of structures of `words` pointers each (the first `skip` bytes of each left for a
 * DWORD), with the strings after the array, in the two-call pattern: too small a buffer gives
 * ERROR_INSUFFICIENT_BUFFER and the size needed. Lists the names in folder plus one built-in entry.
 */
static BOOL enumerate(const char *folder, const char *builtin, int words, int skip, DWORD fill_first,
	const char *env, char *buf, DWORD cb, DWORD *needed, DWORD *returned)
{
	char names[64][256];
	int count = 0;
	DIR *d = opendir(folder);
	struct dirent *e;
	snprintf(names[count++], sizeof names[0], "%s", builtin);
	while (d && (e = readdir(d)) && count < 64)
		if (e->d_name[0] != '.') snprintf(names[count++], sizeof names[0], "%s", e->d_name);
	if (d) closedir(d);

	size_t entry = skip + words * sizeof(void *), size = entry * count;
	for (int i = 0; i < count; i++) size += (strlen(names[i]) + strlen(env) + 2) * sizeof(WCHAR);
	*needed = size;
	*returned = 0;
	if (cb < size || !buf) return fail(ERROR_INSUFFICIENT_BUFFER);

	memset(buf, 0, size);
	WCHAR *strings = (WCHAR *)(buf + entry * count);
	for (int i = 0; i < count; i++) {
		char *p = buf + entry * i;
		WCHAR **ptrs = (WCHAR **)(p + skip);
		if (skip) *(DWORD *)p = fill_first;
		ptrs[0] = strings;
		strings += widen(names[i], strings, 256) + 1;
		ptrs[1] = strings;
		strings += widen(env, strings, 256) + 1;
	}
	*returned = count;
	return 1;
}

BOOL EnumMonitorsW(const WCHAR *server, DWORD level, char *buf, DWORD cb, DWORD *needed, DWORD *returned)
{
	return enumerate(state("monitors", NULL, NULL), "Local Port", 3, 0, 0, current_environment(), buf, cb, needed, returned);
}

/* ---- ports ---- */

static const char *port_key(const char *monitor, const char *port)
{
	static __thread char path[1024];
	const char *root = getenv("MONO_REGISTRY_PATH");
	int n = snprintf(path, sizeof path, "%s/LocalMachine/", root && *root ? root : "/etc/mono/registry");
	snprintf(path + n, sizeof path - n, "system/currentcontrolset/control/print/monitors/%s/ports/%s", monitor, port);
	for (char *s = path + n; *s; s++) if (*s >= 'A' && *s <= 'Z') *s += 'a' - 'A';
	return path;
}

BOOL XcvDataW(HANDLE_BLOCK *h, const WCHAR *command, const WCHAR *input /* PORT_DATA_1 */, DWORD cbInput,
	void *output, DWORD cbOutput, DWORD *needed, DWORD *status)
{
	if (!h || !h->xcv) return fail(ERROR_INVALID_HANDLE);
	*needed = 0;
	if (strcmp(narrow(command), "AddPort")) { *status = ERROR_INVALID_PARAMETER; return 1; }
	const char *port = narrow(input), *path = state("ports/%s", port, NULL);
	*status = exists(path) ? ERROR_ALREADY_EXISTS : 0;
	write_file(path, h->name, strlen(h->name), "w");
	make_dirs(port_key(h->name, port));
	return 1;
}

BOOL DeletePortW(const WCHAR *server, void *hwnd, const WCHAR *name)
{
	char monitor[512];
	const char *port = narrow(name), *path = state("ports/%s", port, NULL);
	if (!exists(path)) return fail(ERROR_UNKNOWN_PORT);
	read_file(path, monitor, sizeof monitor);
	remove_tree(port_key(monitor, port));
	remove_tree(path);
	return 1;
}

/* ---- drivers ---- */

BOOL GetPrinterDriverDirectoryW(const WCHAR *server, const WCHAR *env, DWORD level, WCHAR *buf, DWORD cb, DWORD *needed)
{
	const char *dir = state("driver-files", NULL, NULL);
	make_dirs(dir);
	*needed = (strlen(dir) + 1) * sizeof(WCHAR);
	if (cb < *needed) return fail(ERROR_INSUFFICIENT_BUFFER);
	widen(dir, buf, cb / sizeof(WCHAR));
	return 1;
}

BOOL AddPrinterDriverW(const WCHAR *server, DWORD level, char *info /* DRIVER_INFO_3W */)
{
	WCHAR **ptrs = (WCHAR **)(info + sizeof(void *));
	const char *env = ptrs[1] ? narrow(ptrs[1]) : current_environment(), *path = ptrs[2] ? narrow(ptrs[2]) : "";
	if (level != 3) return fail(ERROR_INVALID_PARAMETER);
	write_file(state("drivers/%s/%s", env, narrow(ptrs[0])), path, strlen(path), "w");
	return 1;
}

BOOL EnumPrinterDriversW(const WCHAR *server, const WCHAR *env, DWORD level, char *buf, DWORD cb, DWORD *needed, DWORD *returned)
{
	const char *e = env ? narrow(env) : current_environment();
	return enumerate(state("drivers/%s", e, NULL), "Generic / Text Only", 9, sizeof(void *), 3, e, buf, cb, needed, returned);
}

BOOL DeletePrinterDriverW(const WCHAR *server, const WCHAR *env, const WCHAR *name)
{
	const char *path = state("drivers/%s/%s", env ? narrow(env) : current_environment(), narrow(name));
	if (!exists(path)) return fail(ERROR_UNKNOWN_PRINTER_DRIVER);
	remove_tree(path);
	return 1;
}

/* ---- printers ---- */

void *AddPrinterW(const WCHAR *server, DWORD level, WCHAR **info /* PRINTER_INFO_2W */)
{
	const char *name = narrow(info[1]), *port = narrow(info[3]), *driver = narrow(info[4]), *comment = info[5] ? narrow(info[5]) : "";
	if (exists(state("printers/%s", name, NULL))) { fail(ERROR_PRINTER_ALREADY_EXISTS); return NULL; }
	if (!exists(state("ports/%s", port, NULL))) { fail(ERROR_UNKNOWN_PORT); return NULL; }
	if (!exists(state("drivers/%s/%s", current_environment(), driver))) { fail(ERROR_UNKNOWN_PRINTER_DRIVER); return NULL; }
	write_file(state("printers/%s/port", name, NULL), port, strlen(port), "w");
	write_file(state("printers/%s/driver", name, NULL), driver, strlen(driver), "w");
	write_file(state("printers/%s/comment", name, NULL), comment, strlen(comment), "w");
	return open_handle(name);
}

BOOL DeletePrinter(HANDLE_BLOCK *h)
{
	if (!h || h->xcv) return fail(ERROR_INVALID_HANDLE);
	remove_tree(state("printers/%s", h->name, NULL));
	return 1;
}

DWORD GetPrinterDataW(HANDLE_BLOCK *h, const WCHAR *value, DWORD *type, char *data, DWORD size, DWORD *needed)
{
	char buf[4096];
	if (!h || h->xcv) return ERROR_INVALID_HANDLE;
	const char *path = state("printers/%s/data/%s", h->name, narrow(value));
	if (!exists(path)) return ERROR_FILE_NOT_FOUND;
	*needed = read_file(path, buf, sizeof buf);
	*type = 1; /* REG_SZ */
	if (size < *needed) return ERROR_MORE_DATA;
	memcpy(data, buf, *needed);
	return 0;
}

DWORD SetPrinterDataW(HANDLE_BLOCK *h, const WCHAR *value, DWORD type, const char *data, DWORD size)
{
	if (!h || h->xcv) return ERROR_INVALID_HANDLE;
	write_file(state("printers/%s/data/%s", h->name, narrow(value)), data, size, "wb");
	return 0;
}

/* ---- printing ---- */

DWORD StartDocPrinterA(HANDLE_BLOCK *h, DWORD level, void *doc_info)
{
	if (!h || h->xcv) return fail(ERROR_INVALID_HANDLE);
	return 1;
}

BOOL WritePrinter(HANDLE_BLOCK *h, const void *data, DWORD size, DWORD *written)
{
	if (!h || h->xcv) return fail(ERROR_INVALID_HANDLE);
	write_file(state("printers/%s/job", h->name, NULL), data, size, "ab");
	*written = size;
	return 1;
}

BOOL EndDocPrinter(HANDLE_BLOCK *h) { return h && !h->xcv ? 1 : fail(ERROR_INVALID_HANDLE); }

/* A printer's device context: every printer of the stand-in takes PostScript. */
void *CreateDCA(const char *driver, const char *device, const char *output, void *init)
{
	return device ? open_handle(device) : NULL;
}

BOOL DeleteDC(void *hdc) { free(hdc); return 1; }

int ExtEscape(void *hdc, int escape, int cb_input, const int *input, int cb_output, char *output)
{
	if (!hdc || escape != 8 /* QUERYESCSUPPORT */ || cb_input < 4) return 0;
	switch (*input) {
	case 20: /* GETTECHNOLOGY */
	case 37: case 38: case 4115: case 4116: case 4117: case 4118: /* the PostScript escapes */
		return 1;
	}
	return 0;
}

/* ---- kernel32 ---- */

DWORD GetSystemDirectoryW(WCHAR *buf, DWORD size)
{
	const char *dir = state("system", NULL, NULL);
	make_dirs(dir);
	if (size <= strlen(dir)) return strlen(dir) + 1;
	return widen(dir, buf, size);
}

DWORD FormatMessageW(DWORD flags, const void *source, DWORD id, DWORD language, WCHAR *buf, DWORD size, void *args)
{
	static const struct { DWORD id; const char *text; } messages[] = {
		{ ERROR_FILE_NOT_FOUND, "The system cannot find the file specified." },
		{ ERROR_INVALID_HANDLE, "The handle is invalid." },
		{ ERROR_INVALID_PARAMETER, "The parameter is incorrect." },
		{ ERROR_INSUFFICIENT_BUFFER, "The data area passed to a system call is too small." },
		{ ERROR_UNKNOWN_PORT, "The specified port is unknown." },
		{ ERROR_UNKNOWN_PRINTER_DRIVER, "The printer driver is unknown." },
		{ ERROR_INVALID_PRINTER_NAME, "The printer name is invalid." },
		{ ERROR_PRINTER_ALREADY_EXISTS, "The printer already exists." },
		{ ERROR_UNKNOWN_PRINT_MONITOR, "The specified print monitor is unknown." },
		{ ERROR_PRINT_MONITOR_ALREADY_INSTALLED, "The specified print monitor has already been installed." },
	};
	for (size_t i = 0; i < sizeof messages / sizeof messages[0]; i++)
		if (messages[i].id == id) return widen(messages[i].text, buf, size);
	return 0;
}

BOOL IsWow64Process(void *process, BOOL *wow64) { *wow64 = 0; return 1; }
BOOL Wow64DisableWow64FsRedirection(void **old) { *old = NULL; return 1; }
BOOL Wow64RevertWow64FsRedirection(void *old) { return 1; }
