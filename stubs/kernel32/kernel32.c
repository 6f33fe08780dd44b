/*
 * Kernel32.dll の代わり (stand-in): Mono (Linux) 上で IniFile が呼び出す
 * GetPrivateProfileString だけを持つ。本物の Windows API ではない。
 * INI ファイルを読み、セクションとキーを大文字小文字を区別せずに探し、
 * 値の前後の空白を取って lpReturnedString に nSize-1 文字まで写し、写した文字数を返す。
 * ファイル名の '\' は '/' として読む。NULL や読めないファイルは既定値を返す。
 */
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <stdlib.h>

static char *trim(char *s)
{
	char *e;
	while (*s && isspace((unsigned char)*s)) s++;
	e = s + strlen(s);
	while (e > s && isspace((unsigned char)e[-1])) *--e = '\0';
	return s;
}

static int copy_out(const char *value, char *ret, int size)
{
	int n;
	if (ret == NULL || size <= 0) return 0;
	n = (int)strlen(value);
	if (n > size - 1) n = size - 1;
	memcpy(ret, value, n);
	ret[n] = '\0';
	return n;
}

int GetPrivateProfileString(const char *app, const char *key, const char *def,
	char *ret, int size, const char *file)
{
	char path[4096], line[4096], *p, *eq;
	FILE *fp;
	int insection = 0, n;

	if (def == NULL) def = "";
	if (file == NULL || app == NULL || key == NULL || strlen(file) >= sizeof(path))
		return copy_out(def, ret, size);
	strcpy(path, file);
	for (p = path; *p; p++) if (*p == '\\') *p = '/';
	if ((fp = fopen(path, "r")) == NULL) return copy_out(def, ret, size);

	while (fgets(line, sizeof(line), fp) != NULL) {
		p = trim(line);
		if (*p == '[') {
			char *e = strchr(p, ']');
			if (e != NULL) *e = '\0';
			insection = strcasecmp(trim(p + 1), app) == 0;
		} else if (insection && *p != ';' && (eq = strchr(p, '=')) != NULL) {
			*eq = '\0';
			if (strcasecmp(trim(p), key) == 0) {
				n = copy_out(trim(eq + 1), ret, size);
				fclose(fp);
				return n;
			}
		}
	}
	fclose(fp);
	return copy_out(def, ret, size);
}
