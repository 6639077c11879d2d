/* Stand-in for libcsharpapiv3, the native geometry engine that the host CAD program ships and that
 * Syrevex.Api.V3 calls through csharpapiv3PINVOKE. It is not the engine: it has only the functions
 * that GeoApi.Initialize, the example's path (examples/SyrevexApi) and FileOpenOptions' int
 * properties reach. It keeps the objects and property values the wrappers hand it and gives them
 * back, and BestFitPlane computes its plane (centroid and least-squares normal) from the points it
 * is given. Errors go back to managed code through the callbacks that the wrappers'
 * SWIGExceptionHelper registers. Its object and property store (csharpapiv3.h) is shared with the
 * Surface module stand-in, csharpapiv3surface.c.
 * Build: gcc -shared -fPIC -Wl,-soname,libcsharpapiv3.so -o libcsharpapiv3.so csharpapiv3.c -lm
 * (stubs/csharpapiv3/csharpapiv3.targets). */
#include <math.h>
#include <stdlib.h>
#include <string.h>
#include "csharpapiv3.h"

typedef void (*ExceptionFn)(const char *message);
typedef void (*ArgumentExceptionFn)(const char *message, const char *paramName);
static ExceptionFn application_exception;
static ArgumentExceptionFn argument_exception;

void SWIGRegisterExceptionCallbacks_csharpapiv3(ExceptionFn application, ArgumentExceptionFn argument) {
  application_exception = application;
  argument_exception = argument;
}

/* Strings are returned as malloc'd copies, which the managed marshaller frees; the string
 * callbacks are taken and not needed. */
void SWIGRegisterStringCallback_csharpapiv3(void *callback) { (void)callback; }
void SWIGRegisterWStringCallback_csharpapiv3(void *callback) { (void)callback; }

/* ---- objects ---------------------------------------------------------------------------------- */

const char T_INT[] = "int", T_BOOL[] = "bool", T_STRING[] = "string",
    T_DATAOBJECT[] = "geoapi.datamodel.DataObject";
static const char T_VECTOR3D[] = "geoapi.math.Vector3D", T_POINTS[] = "geoapi.points.Points";

Obj *new_obj(const char *type) {
  Obj *o = calloc(1, sizeof(Obj));
  o->refs = 1;
  o->type = type;
  return o;
}

static Obj *ref(Obj *o) {
  if (o) __atomic_add_fetch(&o->refs, 1, __ATOMIC_SEQ_CST);
  return o;
}

void unref(Obj *o) {
  if (!o || __atomic_sub_fetch(&o->refs, 1, __ATOMIC_SEQ_CST) != 0) return;
  for (int i = 0; i < o->nprops; i++) unref(o->props[i]);
  unref(o->oval);
  free(o->props);
  free(o->pts);
  free(o->sval);
  free(o->name);
  free(o);
}

static Obj *new_vector(double x, double y, double z) {
  Obj *v = new_obj(T_VECTOR3D);
  v->v[0] = x; v->v[1] = y; v->v[2] = z;
  return v;
}

/* The wrappers upcast a pointer for each base class; here every class is one object. */
#define UPCAST(T) void *T##_SWIGUpcast(void *p) { return p; }
UPCAST(DataEventSource) UPCAST(PropertyMap) UPCAST(Property) UPCAST(DataObject) UPCAST(Database)
UPCAST(DynamicDataObject) UPCAST(Geometry) UPCAST(Points) UPCAST(Modifier) UPCAST(FeaturesModify)
UPCAST(FeatureFitter) UPCAST(BestFitPlane) UPCAST(Feature) UPCAST(SurfaceFeature) UPCAST(Plane)
UPCAST(Vector3D) UPCAST(FileOpenOptions)

/* An owning wrapper's delete, and grab/release, count references. */
#define DELETE(T) void delete_##T(Obj *o) { unref(o); }
DELETE(Vector3D) DELETE(Points) DELETE(BestFitPlane) DELETE(Plane) DELETE(FileOpenOptions)
void Feature_grab(Obj *o) { ref(o); }

char *DataObject_typeString(Obj *o) { return strdup(o ? o->type : ""); }

/* ---- property maps ---------------------------------------------------------------------------- */

Obj *find(Obj *map, const char *name) {
  for (int i = 0; map && i < map->nprops; i++)
    if (strcmp(map->props[i]->name, name) == 0) return map->props[i];
  return NULL;
}

/* The property called name, made if missing, emptied and given the value type valueType. */
Obj *slot(Obj *map, const char *name, const char *valueType) {
  Obj *p = find(map, name);
  if (!p) {
    p = new_obj("geoapi.datamodel.Property");
    p->name = strdup(name);
    map->props = realloc(map->props, (map->nprops + 1) * sizeof(Obj *));
    map->props[map->nprops++] = p;
  }
  unref(p->oval);
  p->oval = NULL;
  free(p->sval);
  p->sval = NULL;
  p->valueType = valueType;
  return p;
}

/* The property called name if it holds valueType; else a pending exception and NULL. */
static Obj *value(Obj *map, const char *name, const char *valueType) {
  Obj *p = find(map, name);
  if (!p) { argument_exception("Property does not exist.", name); return NULL; }
  if (p->valueType != valueType) { argument_exception("Property holds another type.", name); return NULL; }
  return p;
}

void PropertyMap_setWarnAboutPropertyNotExisting(Obj *map, int warn) { map->warnAboutPropertyNotExisting = warn; }
Obj *PropertyMap_getP(Obj *map, const char *name) { return find(map, name); }
char *Property_typeString(Obj *p) { return strdup(p->valueType); }

void PropertyMap_set__SWIG_1(Obj *map, const char *name, int i) { slot(map, name, T_INT)->ival = i; }
void PropertyMap_set__SWIG_2(Obj *map, const char *name, int b) { slot(map, name, T_BOOL)->ival = b; }
void PropertyMap_set__SWIG_3(Obj *map, const char *name, Obj *s) { slot(map, name, T_STRING)->sval = u16dup(s->sval); }

void PropertyMap_set__SWIG_4(Obj *map, const char *name, Obj *dataObject) {
  slot(map, name, T_DATAOBJECT)->oval = ref(dataObject);
}

int PropertyMap_getIntValue(Obj *map, const char *name) { Obj *p = value(map, name, T_INT); return p ? p->ival : 0; }
int PropertyMap_getBoolValue(Obj *map, const char *name) { Obj *p = value(map, name, T_BOOL); return p ? p->ival : 0; }

/* The property itself serves as the GeoString that the wrapper reads and does not delete. */
Obj *PropertyMap_getStringValue(Obj *map, const char *name) { return value(map, name, T_STRING); }

/* A copy that the returned wrapper owns. */
Obj *PropertyMap_getGeoVectorValue(Obj *map, const char *name) {
  Obj *p = value(map, name, T_VECTOR3D);
  return p ? new_vector(p->oval->v[0], p->oval->v[1], p->oval->v[2]) : NULL;
}

/* The stored object itself; the wrapper that converts it grabs it. */
Obj *PropertyMap_getDataObjectValue(Obj *map, const char *name) {
  Obj *p = find(map, name);
  return p && p->valueType == T_DATAOBJECT ? p->oval : NULL;
}

/* ---- GeoString: a UTF-16 string ------------------------------------------------------------- */

uint16_t *u16dup(const uint16_t *s) {
  size_t n = 0;
  while (s && s[n]) n++;
  return s ? memcpy(malloc((n + 1) * 2), s, (n + 1) * 2) : NULL;
}

Obj *new_GeoString__SWIG_0(void) { return new_obj("geoapi.datamodel.GeoString"); }
void GeoString_setWCharT__SWIG_1(Obj *g, const uint16_t *s) { free(g->sval); g->sval = u16dup(s); }
uint16_t *GeoString_ucs2(Obj *g) { return g->sval; }
void delete_GeoString(Obj *g) { unref(g); }

/* ---- database --------------------------------------------------------------------------------- */

static Obj *database, *commandStore;

Obj *Database_instance(void) {
  if (!database) database = new_obj("geoapi.datamodel.Database");
  return database;
}

Obj *Database_getCommandStore(Obj *db) {
  (void)db;
  if (!commandStore) commandStore = new_obj("geoapi.datamodel.DynamicDataObject");
  return commandStore;
}

/* ---- FileOpenOptions: a data object of named options ------------------------------------------ */

Obj *new_FileOpenOptions(void) { return new_obj("geoapi.datamodel.FileOpenOptions"); }

/* Its enum constants, read when the wrapper class is first used: the engine's own values are not
 * known here, so each enum counts from 0 in the order the wrapper lists it. */
#define CONSTANT(N, V) int FileOpenOptions_##N##_get(void) { return V; }
CONSTANT(TessellationLODExtraLow, 0) CONSTANT(TessellationLODLow, 1) CONSTANT(TessellationLODMedium, 2)
CONSTANT(TessellationLODHigh, 3) CONSTANT(TessellationLODExtraHigh, 4) CONSTANT(TessellationLODUserDefined, 5)
CONSTANT(CADImporter_OutputFormat_OBJ, 0) CONSTANT(CADImporter_OutputFormat_IGES, 1)
CONSTANT(CADImporter_OutputFormat_STEP203, 2) CONSTANT(CADImporter_OutputFormat_STEP214, 3)
CONSTANT(CADImporter_OutputFormat_Parasolid, 4) CONSTANT(CADImporter_OutputFormat_STL, 5)
CONSTANT(CADImporter_OutputFormat_SAT, 6)
CONSTANT(CADImporter_Policy_Default, 0) CONSTANT(CADImporter_Policy_MinimalProcessing, 1)
CONSTANT(CADImporter_Policy_FullProcessing, 2) CONSTANT(CADImporter_Policy_Custom, 3)

/* ---- Vector3D --------------------------------------------------------------------------------- */

Obj *new_Vector3D__SWIG_1(double x, double y, double z) { return new_vector(x, y, z); }
double Vector3D_x(Obj *v) { return v->v[0]; }
double Vector3D_y(Obj *v) { return v->v[1]; }
double Vector3D_z(Obj *v) { return v->v[2]; }

/* ---- Points: its "numPoints" property follows the count ---------------------------------------- */

Obj *new_Points(void) {
  Obj *o = new_obj(T_POINTS);
  slot(o, "numPoints", T_INT)->ival = 0;
  return o;
}

int Points_addPoint(Obj *o, Obj *v) {
  if (!v) { argument_exception("Vector3D is null.", "p"); return -1; }
  o->pts = realloc(o->pts, (o->npts + 1) * 3 * sizeof(double));
  memcpy(o->pts + 3 * o->npts, v->v, 3 * sizeof(double));
  slot(o, "numPoints", T_INT)->ival = o->npts + 1;
  return o->npts++;
}

/* ---- BestFitPlane: least-squares plane of the points in "selection" into "resultFeature" ------- */

Obj *new_BestFitPlane(void) { return new_obj("geoapi.features.BestFitPlane"); }

void BestFitPlane_run(Obj *op) {
  Obj *p = find(op, "selection");
  Obj *pts = p && p->valueType == T_DATAOBJECT ? p->oval : NULL;
  if (!pts || pts->type != T_POINTS) { argument_exception("The selection must be a point set.", "selection"); return; }
  int n = pts->npts;
  if (n < 3) { application_exception("A plane needs at least 3 points."); return; }

  double c[3] = {0, 0, 0}, xx = 0, xy = 0, xz = 0, yy = 0, yz = 0, zz = 0;
  for (int i = 0; i < n; i++)
    for (int k = 0; k < 3; k++) c[k] += pts->pts[3 * i + k] / n;
  for (int i = 0; i < n; i++) {
    double x = pts->pts[3 * i] - c[0], y = pts->pts[3 * i + 1] - c[1], z = pts->pts[3 * i + 2] - c[2];
    xx += x * x; xy += x * y; xz += x * z; yy += y * y; yz += y * z; zz += z * z;
  }
  /* The normal is the direction of least spread: solve with the largest of the three 2x2
   * determinants of the covariance matrix. */
  double dx = yy * zz - yz * yz, dy = xx * zz - xz * xz, dz = xx * yy - xy * xy, nv[3];
  if (dx >= dy && dx >= dz) { nv[0] = dx; nv[1] = xz * yz - xy * zz; nv[2] = xy * yz - xz * yy; }
  else if (dy >= dz) { nv[0] = xz * yz - xy * zz; nv[1] = dy; nv[2] = xy * xz - yz * xx; }
  else { nv[0] = xy * yz - xz * yy; nv[1] = xy * xz - yz * xx; nv[2] = dz; }
  double len = sqrt(nv[0] * nv[0] + nv[1] * nv[1] + nv[2] * nv[2]);
  if (!(len > 1e-12 * (xx + yy + zz) * (xx + yy + zz))) { application_exception("The points do not span a plane."); return; }

  Obj *plane = new_obj("geoapi.features.PlaneFeature");
  slot(plane, "origin", T_VECTOR3D)->oval = new_vector(c[0], c[1], c[2]);
  slot(plane, "center", T_VECTOR3D)->oval = new_vector(c[0], c[1], c[2]);
  slot(plane, "normal", T_VECTOR3D)->oval = new_vector(nv[0] / len, nv[1] / len, nv[2] / len);
  slot(op, "resultFeature", T_DATAOBJECT)->oval = plane;
}
