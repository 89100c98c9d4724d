/*
 * Declares the P/Invoke entry points into the native library for one native avatar object: create,
 * delete, load state, type, and image bytes. It also wires up the SWIG error and string channel so
 * native code can call back into managed code. The static constructor creates three helper
 * objects, and each helper's own static constructor registers delegates with the library. Error
 * callbacks do not throw straight away. They store an exception per thread in
 * PendingExceptionState and chain any earlier one as the inner exception. Managed code can then
 * check Pending and call TakePendingException to get it back.
 */
namespace Avatar.Interop {
using System;
using System.Runtime.InteropServices;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("SWIG", "3.0.2")]
internal partial class AvatarNativeMethods {
  /// <summary>
  /// Held in static fields so each helper is created, and its callbacks registered, once per
  /// AppDomain, when the outer static constructor runs.
  /// </summary>
  protected static AvatarNativeMethods.ExceptionHelper swigExceptionHelper;
  protected static AvatarNativeMethods.StringHelper swigStringHelper;
  protected static AvatarNativeMethods.WStringHelper swigWStringHelper;

  /// <summary>
  /// The byte array is blittable, so the marshaler pins it and native writes land directly in the
  /// caller's array. The uint travels alongside it as a separate length argument.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Avatar_GetImageBuffer", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern void GetImageBuffer(global::System.Runtime.InteropServices.HandleRef p0, byte[] p1, uint p2);

  /// <summary>
  /// Returns the image size as reported by the native side. It is a uint, so a zero value is
  /// representable but a negative one is not.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Avatar_GetImageSize", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern uint GetImageSize(global::System.Runtime.InteropServices.HandleRef p0);

  /// <summary>
  /// With no MarshalAs, the bool return is read as a 4-byte Win32 BOOL, and any non-zero value
  /// becomes true.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Avatar_HasImage", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern bool HasImage(global::System.Runtime.InteropServices.HandleRef p0);

  /// <summary>
  /// Binds to the entry point named in EntryPoint; the managed name does not have to match it.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Avatar_GetType", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern int GetAvatarType(global::System.Runtime.InteropServices.HandleRef p0);

  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Avatar_IsLoaded", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern bool IsLoaded(global::System.Runtime.InteropServices.HandleRef p0);

  /// <summary>
  /// Returns a raw pointer that nothing here owns or frees. It has to be passed back, wrapped in a
  /// HandleRef, to DeleteBCAvatar to release the native object.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_Avatar", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern global::System.IntPtr NewBCAvatar();

  /// <summary>
  /// HandleRef keeps its wrapper object reachable until the native call returns, so the handle
  /// cannot be finalized in the middle of the call.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_Avatar", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern void DeleteBCAvatar(global::System.Runtime.InteropServices.HandleRef p0);

  /// <summary>
  /// With an explicit static constructor, the CLR runs it before any static member of this class is
  /// first used, extern methods included. The callbacks are therefore registered before the first
  /// native call made through this class.
  /// </summary>
  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  static AvatarNativeMethods() {
    // Runs before the helpers are created, so WarmUp has completed before their static
    // constructors run.
    EnsureInitialized();
    // Constructing each helper triggers its static constructor, which is what actually registers
    // the callbacks with the native library.
    swigExceptionHelper = new AvatarNativeMethods.ExceptionHelper();
    swigStringHelper = new AvatarNativeMethods.StringHelper();
    swigWStringHelper = new AvatarNativeMethods.WStringHelper();
  }

  /// <summary>
  /// Calls EnsureInitialized before InitializeInstance(this); the nested helper constructors use
  /// the same order.
  /// </summary>
  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public AvatarNativeMethods() {
    EnsureInitialized();
    InitializeInstance(this);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void EnsureInitialized() {
    global::App.Startup.StartupHelper.WarmUp();
  }

  protected partial class ExceptionHelper {
    /// <summary>
    /// These fields keep every delegate reachable for the life of the AppDomain. Native code holds
    /// only function pointers, so without these references the garbage collector could reclaim the
    /// delegates while the library may still call them.
    /// </summary>
    private static AvatarNativeMethods.ExceptionHelper.ExceptionCallback applicationDelegate;
    private static AvatarNativeMethods.ExceptionHelper.ExceptionCallback arithmeticDelegate;
    private static AvatarNativeMethods.ExceptionHelper.ExceptionCallback divideByZeroDelegate;
    private static AvatarNativeMethods.ExceptionHelper.ExceptionCallback indexOutOfRangeDelegate;
    private static AvatarNativeMethods.ExceptionHelper.ExceptionCallback invalidCastDelegate;
    private static AvatarNativeMethods.ExceptionHelper.ExceptionCallback invalidOperationDelegate;
    private static AvatarNativeMethods.ExceptionHelper.ExceptionCallback ioDelegate;
    private static AvatarNativeMethods.ExceptionHelper.ExceptionCallback nullReferenceDelegate;
    private static AvatarNativeMethods.ExceptionHelper.ExceptionCallback outOfMemoryDelegate;
    private static AvatarNativeMethods.ExceptionHelper.ExceptionCallback overflowDelegate;
    private static AvatarNativeMethods.ExceptionHelper.ExceptionCallback systemDelegate;
    /// <summary>
    /// These three callbacks take a message and a parameter name, matching
    /// ArgumentExceptionCallback.
    /// </summary>
    private static AvatarNativeMethods.ExceptionHelper.ArgumentExceptionCallback argumentDelegate;
    private static AvatarNativeMethods.ExceptionHelper.ArgumentExceptionCallback argumentNullDelegate;
    private static AvatarNativeMethods.ExceptionHelper.ArgumentExceptionCallback argumentOutOfRangeDelegate;

    /// <summary>
    /// The eleven arguments are passed in the fixed order used in the static constructor, from
    /// application through system. Swapping two of them would make native code raise the wrong
    /// managed exception type.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_Avatar", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void RegisterExceptionCallbacks(AvatarNativeMethods.ExceptionHelper.ExceptionCallback p0, AvatarNativeMethods.ExceptionHelper.ExceptionCallback p1, AvatarNativeMethods.ExceptionHelper.ExceptionCallback p2, AvatarNativeMethods.ExceptionHelper.ExceptionCallback p3, AvatarNativeMethods.ExceptionHelper.ExceptionCallback p4, AvatarNativeMethods.ExceptionHelper.ExceptionCallback p5, AvatarNativeMethods.ExceptionHelper.ExceptionCallback p6, AvatarNativeMethods.ExceptionHelper.ExceptionCallback p7, AvatarNativeMethods.ExceptionHelper.ExceptionCallback p8, AvatarNativeMethods.ExceptionHelper.ExceptionCallback p9, AvatarNativeMethods.ExceptionHelper.ExceptionCallback p10);

    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Avatar", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void RegisterExceptionArgumentCallbacks(AvatarNativeMethods.ExceptionHelper.ArgumentExceptionCallback p0, AvatarNativeMethods.ExceptionHelper.ArgumentExceptionCallback p1, AvatarNativeMethods.ExceptionHelper.ArgumentExceptionCallback p2);

    /// <summary>
    /// Each single-argument callback follows this shape. It first takes any exception already
    /// pending on this thread and uses it as the inner exception, then stores the new one. Because
    /// of that order, a second error wraps the first instead of hitting the throw in
    /// SetPendingException.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingApplicationException(object c) {
      RaisePending(new global::System.ApplicationException((string)c, (global::System.Exception) FetchPendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArithmeticException(object c) {
      RaisePending(new global::System.ArithmeticException((string)c, (global::System.Exception) FetchPendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingDivideByZeroException(object c) {
      RaisePending(new global::System.DivideByZeroException((string)c, (global::System.Exception) FetchPendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingIndexOutOfRangeException(object c) {
      RaisePending(new global::System.IndexOutOfRangeException((string)c, (global::System.Exception) FetchPendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingInvalidCastException(object c) {
      RaisePending(new global::System.InvalidCastException((string)c, (global::System.Exception) FetchPendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingInvalidOperationException(object c) {
      RaisePending(new global::System.InvalidOperationException((string)c, (global::System.Exception) FetchPendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingIOException(object c) {
      RaisePending(new global::System.IO.IOException((string)c, (global::System.Exception) FetchPendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingNullReferenceException(object c) {
      RaisePending(new global::System.NullReferenceException((string)c, (global::System.Exception) FetchPendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingOutOfMemoryException(object c) {
      RaisePending(new global::System.OutOfMemoryException((string)c, (global::System.Exception) FetchPendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingOverflowException(object c) {
      RaisePending(new global::System.OverflowException((string)c, (global::System.Exception) FetchPendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingSystemException(object c) {
      RaisePending(new global::System.SystemException((string)c, (global::System.Exception) FetchPendingException()));
    }

    /// <summary>
    /// The callback delivers the message in c and the parameter name in e. ArgumentException
    /// accepts both plus an inner exception, so chaining works the same way as in the
    /// single-argument callbacks.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentException(object c, object e) {
      RaisePending(new global::System.ArgumentException((string)c, (string)e, (global::System.Exception) FetchPendingException()));
    }

    /// <summary>
    /// ArgumentNullException has no constructor taking a parameter name, a message and an inner
    /// exception together. Any earlier pending exception is therefore folded into the message text
    /// instead of being chained.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentNullException(object c, object e) {
      System.Exception innerException = (global::System.Exception) FetchPendingException();
      // The earlier exception's Message is joined to the new message using a separator string from
      // the string table. For example, with a pending NullReferenceException, Fetch takes it and
      // drops the counter from 1 to 0. The appended message is stored, and the counter goes back
      // to 1.
      if (innerException != null) {
        c = ConcatStrings(c, BoxInt(89954), GetExceptionMessage(innerException));
      }
      // The constructor takes the parameter name first and the message second, so e and c appear
      // here in the reverse of the callback's order.
      RaisePending(new global::System.ArgumentNullException((string)e, (string)c));
    }

    /// <summary>
    /// Works the same as SetPendingArgumentNullException: the earlier exception's text is appended
    /// to the message, and no inner exception is attached.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentOutOfRangeException(object c, object e) {
      System.Exception innerException = (global::System.Exception) FetchPendingException();
      if (innerException != null) {
        c = ConcatStrings(c, BoxInt(89954), GetExceptionMessage(innerException));
      }
      RaisePending(new global::System.ArgumentOutOfRangeException((string)e, (string)c));
    }

    /// <summary>
    /// Creates all fourteen delegates before registering any of them, so neither registration call
    /// receives a null field.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static ExceptionHelper() {
      EnsureInitialized();
      applicationDelegate = new AvatarNativeMethods.ExceptionHelper.ExceptionCallback(SetPendingApplicationException);
      arithmeticDelegate = new AvatarNativeMethods.ExceptionHelper.ExceptionCallback(SetPendingArithmeticException);
      divideByZeroDelegate = new AvatarNativeMethods.ExceptionHelper.ExceptionCallback(SetPendingDivideByZeroException);
      indexOutOfRangeDelegate = new AvatarNativeMethods.ExceptionHelper.ExceptionCallback(SetPendingIndexOutOfRangeException);
      invalidCastDelegate = new AvatarNativeMethods.ExceptionHelper.ExceptionCallback(SetPendingInvalidCastException);
      invalidOperationDelegate = new AvatarNativeMethods.ExceptionHelper.ExceptionCallback(SetPendingInvalidOperationException);
      ioDelegate = new AvatarNativeMethods.ExceptionHelper.ExceptionCallback(SetPendingIOException);
      nullReferenceDelegate = new AvatarNativeMethods.ExceptionHelper.ExceptionCallback(SetPendingNullReferenceException);
      outOfMemoryDelegate = new AvatarNativeMethods.ExceptionHelper.ExceptionCallback(SetPendingOutOfMemoryException);
      overflowDelegate = new AvatarNativeMethods.ExceptionHelper.ExceptionCallback(SetPendingOverflowException);
      systemDelegate = new AvatarNativeMethods.ExceptionHelper.ExceptionCallback(SetPendingSystemException);
      argumentDelegate = new AvatarNativeMethods.ExceptionHelper.ArgumentExceptionCallback(SetPendingArgumentException);
      argumentNullDelegate = new AvatarNativeMethods.ExceptionHelper.ArgumentExceptionCallback(SetPendingArgumentNullException);
      argumentOutOfRangeDelegate = new AvatarNativeMethods.ExceptionHelper.ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);
      // Two separate native registration calls are made, one for the eleven message-only callbacks
      // and one for the three argument callbacks.
      RegisterExceptionCallbacks(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
      RegisterExceptionArgumentCallbacks(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ExceptionHelper() {
      EnsureInitialized();
      InitializeInstance(this);
    }

    /// <summary>
    /// Removes and returns this thread's pending exception, or null if there is none. The cast at
    /// each call site accepts null.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object FetchPendingException() {
      return AvatarNativeMethods.PendingExceptionState.TakePendingException();
    }

    /// <summary>
    /// Throws if this thread already has an exception pending. The callbacks avoid that case by
    /// fetching first.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void RaisePending(object c) {
      AvatarNativeMethods.PendingExceptionState.SetPendingException(c);
    }

    /// <summary>
    /// Returns the string-table entry for the given number as an object, which callers then cast to
    /// string.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object BoxInt(int c) {
      return global::Resources2.StringTable.GetString(c);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetExceptionMessage(object c) {
      return ((global::System.Exception) c).Message;
    }

    /// <summary>
    /// Uses string.Concat, so a null in any of the three parts becomes an empty string.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object c, object e, object g) {
      return string.Concat((string)c, (string)e, (string)g);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void EnsureInitialized() {
      global::App.Startup.StartupHelper.WarmUp();
    }
    /// <summary>
    /// Declares the callback shape native code uses to report argument errors; the message comes
    /// first, then the parameter name.
    /// </summary>
    public delegate void ArgumentExceptionCallback(string message, string paramName);

    /// <summary>
    /// Declares the callback shape native code uses to report all other error kinds, with the
    /// message alone.
    /// </summary>
    public delegate void ExceptionCallback(string message);
  }

  public partial class PendingExceptionState {
    /// <summary>
    /// ThreadStatic gives each thread its own slot, so an error raised by native code on one thread
    /// is seen only by that thread.
    /// </summary>
    [global::System.ThreadStatic]
    private static global::System.Exception pendingException;
    /// <summary>
    /// Unlike pendingException, this count is shared by all threads. It counts how many threads
    /// currently hold a pending exception. For example, two threads with errors give 2, while
    /// Pending on a third thread still reads false.
    /// </summary>
    private static int numExceptionsPending;

    public static bool Pending {
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        bool pending = false;
        // The shared count is checked first; when it is zero, the thread-static field is not read
        // at all.
        if (numExceptionsPending > 0) {
          if (pendingException != null) {
            pending = true;
          }
        }
        return pending;
      }
    }

    /// <summary>
    /// Stores an exception for the current thread and adds one to the shared count.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetPendingException(object c) {
      // Refuses to overwrite an exception that has not been collected. It throws an
      // ApplicationException that carries the existing exception's text in its message and has the
      // new exception as its inner exception.
      if (pendingException != null) {
        throw new global::System.ApplicationException((string) ConcatStrings(BoxInt(89994), pendingException.ToString(), BoxInt(90174)), (global::System.Exception) c);
      }
      // The thread-static field is written without the lock; only the shared count needs it.
      pendingException = (global::System.Exception) c;
      // The lock object is the Type resolved from a metadata token. The same call in
      // TakePendingException resolves the same token, so both methods lock on the same object.
      System.Type lockType = GetTypeFromHandle(GetTypeHandle(33554612));
      bool lockTaken = false;
      try {
        // The ref bool overload sets lockTaken only when the lock is actually acquired, which lets
        // the finally block decide whether to release it.
        global::System.Threading.Monitor.Enter((object) lockType, ref lockTaken);
        numExceptionsPending = numExceptionsPending + 1;
      }
      finally {
        // Monitor.Exit on a lock this thread does not hold throws SynchronizationLockException, so
        // the release is guarded by lockTaken.
        if (lockTaken) ExitMonitor(lockType);
      }
    }

    /// <summary>
    /// Returns the current thread's exception and clears it, or returns null. Clearing it means a
    /// second call returns null, and a later SetPendingException will not throw.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static global::System.Exception TakePendingException() {
      System.Exception e = null;
      // If the count is zero, or this thread has nothing stored, the count is left unchanged and
      // null is returned.
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          // The field is cleared before the count is decremented, so this thread's slot is already
          // empty when other threads see the lower count.
          pendingException = null;
          System.Type lockType = GetTypeFromHandle(GetTypeHandle(33554612));
          bool lockTaken = false;
          try {
            global::System.Threading.Monitor.Enter((object) lockType, ref lockTaken);
            numExceptionsPending = numExceptionsPending - 1;
          }
          finally {
            if (lockTaken) ExitMonitor(lockType);
          }
        }
      }
      return e;
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public PendingExceptionState() {
      EnsureInitialized();
      InitializeInstance(this);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object BoxInt(int c) {
      return global::Resources2.StringTable.GetString(c);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object c, object e, object g) {
      return string.Concat((string)c, (string)e, (string)g);
    }

    /// <summary>
    /// Returns the handle from MetadataTokenResolver for the given token; GetTypeFromHandle then
    /// turns it into the Type used as the lock.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static global::System.RuntimeTypeHandle GetTypeHandle(int token) {
      return global::App.Metadata.MetadataTokenResolver.GetTypeHandle(token);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle c) {
      return System.Type.GetTypeFromHandle(c);
    }

    /// <summary>
    /// Takes object so that it can release the Type instance used as the lock.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void ExitMonitor(object c) {
      System.Threading.Monitor.Exit((object) c);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void EnsureInitialized() {
      global::App.Startup.StartupHelper.WarmUp();
    }
  }
  protected partial class StringHelper {
    /// <summary>
    /// Static reference that keeps the callback delegate alive while native code holds its pointer.
    /// </summary>
    private static AvatarNativeMethods.StringHelper.StringCallback stringDelegate;

    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_Avatar", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void RegisterStringCallback(AvatarNativeMethods.StringHelper.StringCallback p0);

    /// <summary>
    /// Returns the string it receives unchanged. The marshaler has already built a managed string
    /// from the native argument, and that string is what native code gets back.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string CreateString(object c) {
      return (string)c;
    }

    /// <summary>
    /// Registration happens once per AppDomain, when the outer static constructor first creates a
    /// StringHelper.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static StringHelper() {
      EnsureInitialized();
      stringDelegate = new AvatarNativeMethods.StringHelper.StringCallback(CreateString);
      RegisterStringCallback(stringDelegate);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public StringHelper() {
      EnsureInitialized();
      InitializeInstance(this);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void EnsureInitialized() {
      global::App.Startup.StartupHelper.WarmUp();
    }
    public delegate string StringCallback(string message);
  }

  protected partial class WStringHelper {
    /// <summary>
    /// Static reference that keeps the wide-string delegate alive while native code holds its
    /// pointer.
    /// </summary>
    private static AvatarNativeMethods.WStringHelper.WStringCallback wstringDelegate;

    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterWStringCallback_BIMcollab_Avatar", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void RegisterWStringCallback(AvatarNativeMethods.WStringHelper.WStringCallback p0);

    /// <summary>
    /// The parameter is taken as a raw pointer and converted by hand. The string goes back to
    /// native code through the LPWStr return marshaling declared on WStringCallback.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string CreateWString([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] global::System.IntPtr c) {
      return (string) PointerToWideString(c);
    }

    /// <summary>
    /// Like StringHelper, it creates the delegate first and then registers it with the native
    /// library, once per AppDomain.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static WStringHelper() {
      EnsureInitialized();
      wstringDelegate = new AvatarNativeMethods.WStringHelper.WStringCallback(CreateWString);
      RegisterWStringCallback(wstringDelegate);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public WStringHelper() {
      EnsureInitialized();
      InitializeInstance(this);
    }

    /// <summary>
    /// Marshal.PtrToStringUni reads UTF-16 code units up to the first null character and returns
    /// null when the pointer is IntPtr.Zero.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object PointerToWideString(global::System.IntPtr c) {
      return global::System.Runtime.InteropServices.Marshal.PtrToStringUni(c);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void EnsureInitialized() {
      global::App.Startup.StartupHelper.WarmUp();
    }

    /// <summary>
    /// The return attribute makes the marshaler hand the returned string to native code as a
    /// null-terminated UTF-16 pointer.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)]
    public delegate string WStringCallback(global::System.IntPtr message);
  }
}
}
