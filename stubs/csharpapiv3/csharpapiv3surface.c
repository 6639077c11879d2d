/* Stand-in for libcsharpapiv3surface, the Surface module of the host CAD program's native engine,
 * which Syrevex.Api.V3.Surface calls through csharpapiv3surfacePINVOKE. It has only the functions
 * that Surface.Initialize and the example's path (examples/SyrevexApi) reach. An ADPBrepStruct is
 * an object of the engine stand-in's store (csharpapiv3.h, linked from libcsharpapiv3.so), so its
 * properties are kept by the engine's property functions. dumpGeoDocFile writes the properties as
 * plain text lines "name type value" to the file named by GeoDocFileName (a data object's value is
 * its type and, for a point set, its point count); readGeoDocFile reads the bool, int and string
 * lines of such a file back into the properties (a data object is not rebuilt from its line).
 * Errors go back to managed code through the callbacks that the wrappers' SWIGExceptionHelper
 * registers.
 * Build: gcc -shared -fPIC -o libcsharpapiv3surface.so csharpapiv3surface.c libcsharpapiv3.so
 * -Wl,-rpath,'$ORIGIN' (stubs/csharpapiv3/csharpapiv3.targets). */
#include <iconv.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "csharpapiv3.h"

typedef void (*ExceptionFn)(const char *message);
typedef void (*ArgumentExceptionFn)(const char *message, const char *paramName);
static ExceptionFn application_exception;
static ArgumentExceptionFn argument_exception;

void SWIGRegisterExceptionCallbacks_csharpapiv3surface(ExceptionFn application, ArgumentExceptionFn argument) {
  application_exception = application;
  argument_exception = argument;
}

/* No function here returns a string, so the string callbacks are taken and not needed. */
void SWIGRegisterStringCallback_csharpapiv3surface(void *callback) { (void)callback; }
void SWIGRegisterWStringCallback_csharpapiv3surface(void *callback) { (void)callback; }

/* in (inlen bytes) converted between UTF-8 and UTF-16 into a zero-ended malloc'd buffer. */
static void *convert(const char *to, const char *from, const void *in, size_t inlen) {
  size_t left = 2 * inlen + 2;
  char *out = calloc(left, 1), *o = out, *i = (char *)in;
  iconv_t cd = iconv_open(to, from);
  iconv(cd, &i, &inlen, &o, &left);
  iconv_close(cd);
  return out;
}

static char *utf8(const uint16_t *s) {
  size_t n = 0;
  while (s && s[n]) n++;
  return convert("UTF-8", "UTF-16LE", s, 2 * n);
}

Obj *new_ADPBrepStruct(void) { return new_obj("ADPSurfaceModule::ADPBrepStruct"); }
void delete_ADPBrepStruct(Obj *o) { unref(o); }
void *ADPBrepStruct_SWIGUpcast(void *p) { return p; }

void ADPBrepStruct_dumpGeoDocFile(Obj *o) {
  Obj *name = find(o, "GeoDocFileName");
  if (!name || name->valueType != T_STRING) { argument_exception("GeoDocFileName is not set.", "GeoDocFileName"); return; }
  char *file = utf8(name->sval), message[4200];
  FILE *f = fopen(file, "w");
  snprintf(message, sizeof message, "Cannot write the GeoDoc file %s.", file);
  free(file);
  if (!f) { application_exception(message); return; }
  for (int i = 0; i < o->nprops; i++) {
    Obj *p = o->props[i];
    fprintf(f, "%s %s", p->name, p->valueType == T_DATAOBJECT && p->oval ? p->oval->type : p->valueType);
    Obj *count = p->valueType == T_DATAOBJECT ? find(p->oval, "numPoints") : NULL;
    if (p->valueType == T_INT || p->valueType == T_BOOL || count) fprintf(f, " %d", count ? count->ival : p->ival);
    if (p->valueType == T_STRING) { char *s = utf8(p->sval); fprintf(f, " %s", s); free(s); }
    fputc('\n', f);
  }
  fclose(f);
}

void ADPBrepStruct_readGeoDocFile(Obj *o, const char *file) {
  FILE *f = fopen(file, "r");
  char line[4096], name[256], type[256];
  if (!f) { snprintf(line, sizeof line, "Cannot read the GeoDoc file %s.", file); application_exception(line); return; }
  int at;
  while (fgets(line, sizeof line, f)) {
    line[strcspn(line, "\n")] = 0;
    if (sscanf(line, "%255s %255s %n", name, type, &at) != 2) continue;
    if (strcmp(type, T_INT) == 0) slot(o, name, T_INT)->ival = atoi(line + at);
    else if (strcmp(type, T_BOOL) == 0) slot(o, name, T_BOOL)->ival = atoi(line + at);
    else if (strcmp(type, T_STRING) == 0) slot(o, name, T_STRING)->sval = convert("UTF-16LE", "UTF-8", line + at, strlen(line + at));
  }
  fclose(f);
}
