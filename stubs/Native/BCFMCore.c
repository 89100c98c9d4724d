/* Stands in for BCFMCore.dll: the issue-filter/IDS module's Core_Common registrations. The module's
   functions themselves are managed (stubs/IssueFilter). */
#include "swig.h"
REG3(Core_Common)
EXPORT void SWIGRegisterWStringCallback_Core_Common(cb utf16, cb utf32) {}
EXPORT void SWIGRegisterWStringExceptionCallback_Core_Common(cb utf16, cb utf32) {}
