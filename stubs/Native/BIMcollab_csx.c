/* Stands in for BIMcollab_csx, the core library's native part: the 3D point (BC_3DPoint) and avatar
   (BC_Avatar) functions that the plug-in reaches, kept in malloc'ed structs, and the SWIG
   registrations of every module whose wrapper class the plug-in holds. */
#include "swig.h"
REG3(BIMcollab_2DPoint) REG3(BIMcollab_3DPoint) REG(BIMcollab_Avatar) REG3(BIMcollab_ClippingPlane)
REG(BIMcollab_Comment) REG(BIMcollab_Component) REG3(BIMcollab_ControllableData) REG(BIMcollab_Enumeration)
REG3(BIMcollab_Enumerations) REG(BIMcollab_Exception) REG3(BIMcollab_Feature) REG(BIMcollab_Field)
REG(BIMcollab_Helper) REG3(BIMcollab_Line) REG3(BIMcollab_SnapShot) REG(BIMcollab_User)

typedef struct { double x, y, z; } Point3D;
EXPORT void *CSharp_new_BC_3DPoint(double x, double y, double z) {
  Point3D *p = malloc(sizeof *p);
  p->x = x; p->y = y; p->z = z;
  return p;
}
EXPORT double CSharp_BC_3DPoint_GetX(Point3D *p) { return p->x; }
EXPORT double CSharp_BC_3DPoint_GetY(Point3D *p) { return p->y; }
EXPORT double CSharp_BC_3DPoint_GetZ(Point3D *p) { return p->z; }
EXPORT void CSharp_delete_BC_3DPoint(Point3D *p) { free(p); }
EXPORT void *CSharp_BC_3DPoint_SWIGUpcast(void *p) { return p; }

/* An avatar image: its type (AvatarType: 0 unknown, 1 SVG, 2 PNG) and bytes. */
typedef struct { int type; uint32_t size; uint8_t *data; } Avatar;
EXPORT void *CSharp_new_BC_Avatar(void) { return calloc(1, sizeof(Avatar)); }
EXPORT void CSharp_delete_BC_Avatar(Avatar *a) { if (a) free(a->data); free(a); }
EXPORT int CSharp_BC_Avatar_GetType(Avatar *a) { return a->type; }
EXPORT uint32_t CSharp_BC_Avatar_GetImageSize(Avatar *a) { return a->size; }
EXPORT int CSharp_BC_Avatar_HasImage(Avatar *a) { return a->size > 0; }
EXPORT int CSharp_BC_Avatar_IsLoaded(Avatar *a) { return a->data != NULL; }
EXPORT void CSharp_BC_Avatar_GetImageBuffer(Avatar *a, uint8_t *buf, uint32_t len) {
  memcpy(buf, a->data, len < a->size ? len : a->size);
}
/* Not a SWIG export: lets the core replacement give an avatar its image (UserRecord.GetAvatar). */
EXPORT void CSharp_BC_Avatar_SetImage(Avatar *a, int type, const uint8_t *data, uint32_t len) {
  free(a->data);
  a->data = len ? malloc(len) : NULL;
  if (len) memcpy(a->data, data, len);
  a->size = len; a->type = type;
}
