/*
 * Wraps a native licence-interface object in a managed class whose methods pass the stored handle
 * and their arguments to NativeMethods entry points, then convert results back into strings,
 * numbers, enums or further wrappers. Instances come from Open, which starts from three strings,
 * and are then configured and queried through the forwarding methods. Many methods check the
 * native pending-exception flag after the call and rethrow it as a managed exception, while others
 * return without checking. The wrapper names often differ from the native entry points they reach,
 * so the called NativeMethods function is the guide to what each does.
 */
namespace NativeInterop2 {

using System;
using System.Runtime.InteropServices;

internal class NativeClient : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper; HandleRef keeps the wrapper reachable for the whole
  /// of each native call that receives it, so the GC cannot collect it mid-call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose should call the native delete; it is cleared before the delete, so the
  /// delete runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Takes an existing native pointer; cMemoryOwn decides whether Dispose deletes it.
  /// </summary>
  internal NativeClient(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Gives other interop code the raw handle: null maps to a zero handle, and an object that is not
  /// a NativeClient fails the cast with InvalidCastException.
  /// </summary>
  internal static HandleRef GetHandle(object obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : ((NativeClient)obj).swigCPtr;
  }

  public virtual void Dispose() {
	  // The lock serializes concurrent Dispose calls. For example, calling Dispose twice on an
	  // owning instance deletes on the first call, and the second call then sees a zero handle and
	  // skips the delete.
	  lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
          NativeMethods.delete_LicenceInterface(swigCPtr);
      }
      // The reset happens whether or not the object was owned, so a non-owning wrapper also stops
      // pointing at the native object, and any later method call passes a zero handle.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The three arguments are typed object but cast to string, so a non-string argument throws
  /// InvalidCastException before the native call runs; a zero pointer from native code yields null.
  /// </summary>
  public static NativeClient Open(object arg0, object arg1, object arg2) {
    IntPtr cPtr = NativeMethods.CreateInterface((string)arg0, (string)arg1, (string)arg2);
    // Created with ownership false, so Dispose on the result never calls the native delete.
    NativeClient ret = (cPtr == IntPtr.Zero) ? null : new NativeClient(cPtr, false);
    // The pending-exception check runs after the wrapper is built; if it throws, the wrapper is
    // dropped, which frees nothing because it does not own the pointer.
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Calls native Destroy without clearing the handle or checking for a pending exception, so the
  /// handle stays non-zero afterwards.
  /// </summary>
  public void Destroy() {
    NativeMethods.LicenceInterface_Destroy(swigCPtr);
  }

  public string GetMessage() {
    return NativeMethods.LicenceInterface_Copyright(swigCPtr);
  }

  public string GetErrorText() {
    return NativeMethods.LicenceInterface_Properties(swigCPtr);
  }

  public string GetName() {
    return NativeMethods.LicenceInterface_Version(swigCPtr);
  }

  /// <summary>
  /// Passes five strings in this order to native SetVersionInformation; all five are strings, so a
  /// swapped argument is not caught by the compiler.
  /// </summary>
  public void Configure(string sOwner, string sApp, string sFeature, string sVersion, string sLicVersion) {
    NativeMethods.LicenceInterface_SetVersionInformation(swigCPtr, sOwner, sApp, sFeature, sVersion, sLicVersion);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public void SetCredentials(string version, string license) {
    NativeMethods.LicenceInterface_SetFlexlmParams(swigCPtr, version, license);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native int is cast to OptionKey without a range check, so an undefined value comes back as
  /// an unnamed enum value.
  /// </summary>
  public OptionKey GetAuthorizationType() {
    return (OptionKey)NativeMethods.LicenceInterface_GetAuthorizationType(swigCPtr);
  }

  /// <summary>
  /// OptionKey crosses to native code as its underlying int.
  /// </summary>
  public void SetOption(string productName, OptionKey prodType) {
    NativeMethods.LicenceInterface_SetProduct(swigCPtr, productName, (int)prodType);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as SetOption plus two version integers, forwarded to native SetProductAndFlags.
  /// </summary>
  public void SetLimits(string productName, OptionKey prodType, int swVerMajor, int swVerMinor) {
    NativeMethods.LicenceInterface_SetProductAndFlags(swigCPtr, productName, (int)prodType, swVerMajor, swVerMinor);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public void Connect(string server, string token) {
    NativeMethods.LicenceInterface_Connect(swigCPtr, server, token);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the int from a native Checkout for the named feature, cast to ColumnType without a
  /// range check.
  /// </summary>
  public ColumnType GetColumnType(string feature) {
    int ret = NativeMethods.LicenceInterface_Checkout(swigCPtr, feature);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return (ColumnType)ret;
  }

  /// <summary>
  /// Forwards to native CheckoutOrExit and returns its bool.
  /// </summary>
  public bool IsConnected() {
    bool ret = NativeMethods.LicenceInterface_CheckoutOrExit(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Forwards to native Refresh.
  /// </summary>
  public bool IsReadOnly() {
    bool ret = NativeMethods.LicenceInterface_Refresh(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Forwards to native Heartbeat; Rollback below forwards to native Exit.
  /// </summary>
  public void Commit() {
    NativeMethods.LicenceInterface_Heartbeat(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public void Rollback() {
    NativeMethods.LicenceInterface_Exit(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public string GetDescription() {
    return NativeMethods.LicenceInterface_Errors(swigCPtr);
  }

  /// <summary>
  /// Count from native ErrorCount; GetRow and DeleteRow take an index of the same uint type.
  /// </summary>
  public uint GetRowCount() {
    uint ret = NativeMethods.LicenceInterface_ErrorCount(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native ErrorInfo entry for number as a non-owning Row, or null when native code
  /// returns a zero pointer.
  /// </summary>
  public Row GetRow(uint number) {
    IntPtr cPtr = NativeMethods.LicenceInterface_ErrorInfo(swigCPtr, number);
    Row ret = (cPtr == IntPtr.Zero) ? null : new Row(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  public void DeleteRow(uint number) {
    NativeMethods.LicenceInterface_ClearError(swigCPtr, number);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The value is passed as the argument of native ClearAllErrors.
  /// </summary>
  public void ClearRow(uint level) {
    NativeMethods.LicenceInterface_ClearAllErrors(swigCPtr, level);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The four flags are forwarded in this order to native SetErrorReporting.
  /// </summary>
  public void SetFlags(bool show, bool log, bool send, bool collect) {
    NativeMethods.LicenceInterface_SetErrorReporting(swigCPtr, show, log, send, collect);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the pointer from native ReportErrors as a non-owning Row, or null for a zero pointer.
  /// </summary>
  public Row GetCursor() {
    IntPtr cPtr = NativeMethods.LicenceInterface_ReportErrors(swigCPtr);
    Row ret = (cPtr == IntPtr.Zero) ? null : new Row(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  public string GetCatalog() {
    return NativeMethods.LicenceInterface_ClientID(swigCPtr);
  }

  /// <summary>
  /// This getter and the next two (current and available activation counts) call native code
  /// without a pending-exception check.
  /// </summary>
  public uint ActivationMaxCount() {
    return NativeMethods.LicenceInterface_ActivationMaxCount(swigCPtr);
  }

  public uint GetParamCount() {
    return NativeMethods.LicenceInterface_ActivationCurrentCount(swigCPtr);
  }

  public uint GetStatementCount() {
    return NativeMethods.LicenceInterface_ActivationAvailableCount(swigCPtr);
  }

  public void Reset() {
    NativeMethods.LicenceInterface_ActivationRefresh(swigCPtr);
  }

  public uint GetTimeout() {
    return NativeMethods.LicenceInterface_LicenseInfoCount(swigCPtr);
  }

  public string GetQueryText() {
    return NativeMethods.LicenceInterface_LicenseInfoText(swigCPtr);
  }

  /// <summary>
  /// Forwards number and text to native BindParameter.
  /// </summary>
  public void BindParameter(uint number, string text) {
    NativeMethods.LicenceInterface_BindParameter(swigCPtr, number, text);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes the id to native ActivationBreakLock without an exception check.
  /// </summary>
  public void UnbindParameter(uint installationID) {
    NativeMethods.LicenceInterface_ActivationBreakLock(swigCPtr, installationID);
  }

  /// <summary>
  /// Forwards to native ActivationAddUser; UpdateColumn has the same signature but calls native
  /// ActivationRemoveUser.
  /// </summary>
  public void AddColumn(string username, uint installationID, string hostname, string command) {
    NativeMethods.LicenceInterface_ActivationAddUser(swigCPtr, username, installationID, hostname, command);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public void UpdateColumn(string username, uint installationID, string hostname, string command) {
    NativeMethods.LicenceInterface_ActivationRemoveUser(swigCPtr, username, installationID, hostname, command);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public void Truncate() {
    NativeMethods.LicenceInterface_DestroyLicenseResponse(swigCPtr);
  }

  /// <summary>
  /// Returns the int from native IsUsageBasedLicense for feature without changing it.
  /// </summary>
  public int FindColumn(string feature) {
    int ret = NativeMethods.LicenceInterface_IsUsageBasedLicense(swigCPtr, feature);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint GetInsertId() {
    return NativeMethods.LicenceInterface_UsageLeft(swigCPtr);
  }

  public string GetSchema() {
    return NativeMethods.LicenceInterface_UsageServer(swigCPtr);
  }

  public string GetVersion() {
    return NativeMethods.LicenceInterface_UsageToken(swigCPtr);
  }

  public bool HasRows() {
    return NativeMethods.LicenceInterface_CheckUsageExpiration(swigCPtr);
  }

  public bool IsEmpty() {
    return NativeMethods.LicenceInterface_IsUsageExpired(swigCPtr);
  }

  /// <summary>
  /// This getter and the next two return the day, month and year of the usage expiration through
  /// three separate native calls.
  /// </summary>
  public uint GetAffectedRows() {
    return NativeMethods.LicenceInterface_UsageExpirationDay(swigCPtr);
  }

  public uint GetMaxLength() {
    return NativeMethods.LicenceInterface_UsageExpirationMonth(swigCPtr);
  }

  public uint GetMinLength() {
    return NativeMethods.LicenceInterface_UsageExpirationYear(swigCPtr);
  }

  public uint GetPrecision() {
    return NativeMethods.LicenceInterface_GetPrecision(swigCPtr);
  }

  public uint GetScale() {
    return NativeMethods.LicenceInterface_GetScale(swigCPtr);
  }

  public uint GetCapacity() {
    return NativeMethods.LicenceInterface_GetCapacity(swigCPtr);
  }

  public bool IsNullable() {
    return NativeMethods.LicenceInterface_IsNullable(swigCPtr);
  }

  public void Flush() {
    NativeMethods.LicenceInterface_Flush(swigCPtr);
  }

  public uint GetPageSize() {
    return NativeMethods.LicenceInterface_GetPageSize(swigCPtr);
  }

  /// <summary>
  /// Unlike the other string getters, this one checks for a pending exception after the call.
  /// </summary>
  public string GetValue(uint index) {
    string ret = NativeMethods.LicenceInterface_GetValue(swigCPtr, index);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The Feature value crosses to native code as its int value.
  /// </summary>
  public bool HasFeature(Feature feature) {
    return NativeMethods.LicenceInterface_HasFeature(swigCPtr, (int)feature);
  }

  /// <summary>
  /// Returns a non-owning FeatureInfo wrapper, or null when native code returns a zero pointer.
  /// </summary>
  public FeatureInfo GetFeature(Feature feature) {
    IntPtr cPtr = NativeMethods.LicenceInterface_GetFeature(swigCPtr, (int)feature);
    FeatureInfo ret = (cPtr == IntPtr.Zero) ? null : new FeatureInfo(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native GetDriverName string without an exception check.
  /// </summary>
  public string GetDriverName() {
    return NativeMethods.LicenceInterface_GetDriverName(swigCPtr);
  }

}

}
