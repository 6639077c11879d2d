/* Stand-in for the two Windows calls through which DraroLia.ResourcesBridge reads its UI strings from the
 * string-table DLL SelteviaLMRc.dll: kernel32!LoadLibrary and user32!LoadString (mapped to this library by
 * DraroLia.dll.config). LoadLibrary("<dir>/SelteviaLMRc.dll") loads the plain table "<dir>/SelteviaLMRc.txt"
 * (one "id<TAB>text" a line) and returns it as the module handle, or NULL when there is no table or no path.
 * LoadString(handle, id, buffer, size) copies the text of that id, cut to size-1 chars, and returns its
 * length, or 0 when the id is absent. Strings are UTF-8, as Mono marshals them here. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct entry { int id; char *text; struct entry *next; } entry;
typedef struct table { char *path; entry *entries; struct table *next; } table;

static table *tables;

void *LoadLibrary(const char *path)
{
    table *t;
    if (!path)
        return NULL;
    for (t = tables; t; t = t->next)
        if (strcmp(t->path, path) == 0)
            return t;

    size_t len = strlen(path);
    char *txt = malloc(len + 5);
    strcpy(txt, path);
    if (len > 4 && strcasecmp(txt + len - 4, ".dll") == 0)
        txt[len - 4] = '\0';
    strcat(txt, ".txt");
    FILE *f = fopen(txt, "r");
    free(txt);
    if (!f)
        return NULL;

    t = calloc(1, sizeof(table));
    t->path = strdup(path);
    char line[1024];
    while (fgets(line, sizeof line, f)) {
        char *tab = strchr(line, '\t');
        if (!tab)
            continue;
        line[strcspn(line, "\r\n")] = '\0';
        entry *e = malloc(sizeof(entry));
        e->id = atoi(line);
        e->text = strdup(tab + 1);
        e->next = t->entries;
        t->entries = e;
    }
    fclose(f);
    t->next = tables;
    tables = t;
    return t;
}

int LoadString(void *module, int id, char *buffer, int size)
{
    entry *e;
    if (!module || size <= 0)
        return 0;
    for (e = ((table *)module)->entries; e; e = e->next)
        if (e->id == id) {
            strncpy(buffer, e->text, size - 1);
            buffer[size - 1] = '\0';
            return (int)strlen(buffer);
        }
    return 0;
}
