/*
 * Three classes wrap native objects through a HandleRef and pass each property read, property
 * write and method call to a matching function in a native-methods class. Each instance records
 * whether it owns its native object. Dispose deletes the native object only when it is owned, and
 * in every case it then zeroes the handle. ReleaseCPtr gives the native object to the caller by
 * clearing ownership before it disposes. Calls that carry strings check a pending-exception slot
 * afterwards and rethrow the stored exception in managed code.
 */
using System;
using Autodesk.Navisworks.Api.Interop.ComApi;

public partial class DropdownItemPair : IDisposable {
  /// <summary>
  /// Passing this wrapper as the HandleRef's owner keeps the wrapper reachable until each native
  /// call that receives the handle returns.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;

  internal static System.Runtime.InteropServices.HandleRef GetCPtr(DropdownItemPair obj) {
    // A null wrapper maps to a zero handle, so native functions get a null pointer instead of
    // managed code throwing.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// True means Dispose must delete the native object. False means the object is borrowed and
  /// Dispose only forgets the pointer.
  /// </summary>
  protected bool swigCMemOwn;

  internal DropdownItemPair(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Hands the native object to the caller. The call throws if this wrapper does not own it.
  /// Ownership is cleared before Dispose, so Dispose zeroes this wrapper's handle without deleting
  /// anything, and the returned HandleRef still points at the live object.
  /// </summary>
  internal static System.Runtime.InteropServices.HandleRef ReleaseCPtr(DropdownItemPair obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
    }
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock keeps two concurrent disposes from both deleting. A second call finds a zero handle
    // and does nothing.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so a repeated pass can never free the object
          // twice.
          swigCMemOwn = false;
          Interop2.NativeMethods.DropdownItemPair_Delete(swigCPtr);
        }
        // The handle is zeroed even for borrowed objects, so later access through this wrapper
        // sends a null pointer.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
      }
    }
  }
  public uint first {
    set {
      Interop2.NativeMethods.DropdownItemPair_first_set(swigCPtr, value);
    } 

    get {
      return Interop2.NativeMethods.DropdownItemPair_first_get(swigCPtr);
    } 
  }

  public string second {
    set {
      Interop2.NativeMethods.DropdownItemPair_second_set(swigCPtr, value);
      // The native setter may record an exception instead of raising it. This check turns that
      // record into a managed throw.
      if (Interop2.NativeMethods.PendingException.Pending) throw Interop2.NativeMethods.PendingException.Retrieve();
    } 

    get {
      string ret = Interop2.NativeMethods.DropdownItemPair_second_get(swigCPtr);
      if (Interop2.NativeMethods.PendingException.Pending) throw Interop2.NativeMethods.PendingException.Retrieve();
      return ret;
    } 
  }

}
public class ICommonRule : IDisposable {
  private System.Runtime.InteropServices.HandleRef swigCPtr;

  internal static System.Runtime.InteropServices.HandleRef GetCPtr(ICommonRule obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected bool swigCMemOwn;

  internal ICommonRule(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef ReleaseCPtr(ICommonRule obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
    }
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Interop2.NativeMethods.ICommonRule_Delete(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public virtual RuleType GetRuleType() {
    // The integer from native code is cast straight to the enum. A value with no named member
    // comes through unchanged.
    RuleType ret = (RuleType)Interop2.NativeMethods.ICommonRule_GetRuleType(swigCPtr);
    return ret;
  }

  public virtual ValueType GetValueType() {
    ValueType ret = (ValueType)Interop2.NativeMethods.ICommonRule_GetValueType(swigCPtr);
    return ret;
  }

  public virtual SWIGTYPE_p_std__vectorT_RuleValue_t GetValues() {
    // The vector wrapper is created as non-owning, so disposing it never deletes the native
    // vector.
    SWIGTYPE_p_std__vectorT_RuleValue_t ret = new SWIGTYPE_p_std__vectorT_RuleValue_t(Interop2.NativeMethods.ICommonRule_GetValues(swigCPtr), false);
    return ret;
  }

  public virtual RuleValue GetValueById(uint id) {
    RuleValue ret = new RuleValue(Interop2.NativeMethods.ICommonRule_GetValueById(swigCPtr, id), false);
    return ret;
  }

  /// <summary>
  /// The return value reports whether the string matched. The matching id is written through the
  /// ruleValue pointer, and its content is meaningful only when true is returned.
  /// </summary>
  public virtual bool GetIdByValue(string value, SWIGTYPE_p_unsigned_int ruleValue) {
    bool ret = Interop2.NativeMethods.ICommonRule_GetIdByValue(swigCPtr, value, SWIGTYPE_p_unsigned_int.getCPtr(ruleValue));
    if (Interop2.NativeMethods.PendingException.Pending) throw Interop2.NativeMethods.PendingException.Retrieve();
    return ret;
  }

  public virtual OperatorType GetOperator() {
    OperatorType ret = (OperatorType)Interop2.NativeMethods.ICommonRule_GetOperator(swigCPtr);
    return ret;
  }

}
public partial class IDSModelIndex : IDisposable {
  private System.Runtime.InteropServices.HandleRef swigCPtr;

  internal static System.Runtime.InteropServices.HandleRef GetCPtr(IDSModelIndex obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected bool swigCMemOwn;

  internal IDSModelIndex(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef ReleaseCPtr(IDSModelIndex obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
    }
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // This class calls NativeMethods directly, while the other two go through
          // Interop2.NativeMethods.
          NativeMethods.IDSModelIndex_Delete(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public int SetIndex {
    set {
      NativeMethods.IDSModelIndex_SetIndex_set(swigCPtr, value);
    } 

    get {
      return NativeMethods.IDSModelIndex_SetIndex_get(swigCPtr);
    } 
  }

  public long SpecificationId {
    set {
      NativeMethods.IDSModelIndex_SpecificationId_set(swigCPtr, value);
    } 

    get {
      return NativeMethods.IDSModelIndex_SpecificationId_get(swigCPtr);
    } 
  }

  /// <summary>
  /// This method is declared without override, so it hides Object.ToString. A call through an
  /// object-typed reference runs the base method, not this native formatter.
  /// </summary>
  public string ToString() {
    string ret = NativeMethods.IDSModelIndex_ToString(swigCPtr);
    return ret;
  }

}
