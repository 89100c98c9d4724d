/* Shared plumbing of the native stand-ins: export attribute and the SWIG registration exports.
   The runtime hands over its callbacks (11 exception, 3 argument-exception, 1 string, 1 wide-string);
   nothing here raises managed exceptions, so they are accepted and not kept. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#define EXPORT __attribute__((visibility("default")))
typedef void *cb;
#define REG3(m) \
  EXPORT void SWIGRegisterExceptionCallbacks_##m(cb a, cb b, cb c, cb d, cb e, cb f, cb g, cb h, cb i, cb j, cb k) {} \
  EXPORT void SWIGRegisterExceptionArgumentCallbacks_##m(cb a, cb b, cb c) {} \
  EXPORT void SWIGRegisterStringCallback_##m(cb a) {}
#define REG(m) REG3(m) EXPORT void SWIGRegisterWStringCallback_##m(cb a) {}
