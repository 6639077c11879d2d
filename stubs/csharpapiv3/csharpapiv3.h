/* The object and property store of the engine stand-in (csharpapiv3.c), shared with the Surface
 * module stand-in (csharpapiv3surface.c), which links against libcsharpapiv3.so so that the objects
 * it makes are data objects that the engine's property functions accept. */
#include <stdint.h>

typedef struct Obj Obj;
struct Obj {
  int refs;
  const char *type;       /* native type string */
  /* a property map (data object, operation, database) */
  Obj **props;
  int nprops;
  int warnAboutPropertyNotExisting;
  double *pts;            /* geoapi.points.Points: x, y, z of each point */
  int npts;
  /* a property: one named value of a map */
  char *name;
  const char *valueType;  /* "int", "bool", "string", Vector3D or DataObject */
  int ival;
  uint16_t *sval;         /* a string property or a GeoString: UTF-16, as the wrappers pass it */
  Obj *oval;              /* vector or data object */
  /* a Vector3D */
  double v[3];
};

/* Value types are compared by address. */
extern const char T_INT[], T_BOOL[], T_STRING[], T_DATAOBJECT[];

Obj *new_obj(const char *type);
void unref(Obj *o);
Obj *find(Obj *map, const char *name);
Obj *slot(Obj *map, const char *name, const char *valueType);
uint16_t *u16dup(const uint16_t *s);
