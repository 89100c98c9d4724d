/*
 * Carries errors and strings from the native library BCFMCore.dll into managed code. Each nested
 * callback class has a static constructor that builds delegates, stores them in static fields and
 * passes them to a native registration entry point, which the native side then calls. Exception
 * callbacks do not throw. They build a managed exception, chain in any exception already pending
 * on the current thread as its inner exception, and store it in PendingExceptions so managed code
 * can take it and throw it later. The outer static constructor creates all four callback helpers,
 * so registration happens before NativeModule is first used.
 */
namespace Bcfm.Interop {
	using System;
	using System.Runtime.InteropServices;

	internal partial class NativeModule {
		/// <summary>
		/// Creating each helper instance runs its class's static constructor, which registers that
		/// class's callbacks with the native library. These fields hold the instances.
		/// </summary>
		protected static ExceptionCallbacks swigExceptionHelper;
		protected static StringCallbacks swigStringHelper;
		protected static WStringCallbacks swigWStringHelper;
		protected static WStringExceptionCallbacks swigWStringExceptionHelper;

		/// <summary>
		/// Runs once, before NativeModule is first used. It warms up the runtime first and then
		/// triggers callback registration by creating the four helpers.
		/// </summary>
		static NativeModule() {
			InitializeRuntime();
			swigExceptionHelper = new ExceptionCallbacks();
			swigStringHelper = new StringCallbacks();
			swigWStringHelper = new WStringCallbacks();
			swigWStringExceptionHelper = new WStringExceptionCallbacks();
		}

		public NativeModule() {
			InitializeRuntime();
			InitializeInstance(this);
		}

		internal static void InitializeRuntime() {
			App.Startup.StartupHelper.WarmUp();
		}

		protected partial class ExceptionCallbacks {

		/// <summary>
		/// Argument callbacks receive a parameter name along with the message, which the three
		/// argument exception types need.
		/// </summary>
		public delegate void ArgumentExceptionCallback(string message, string paramName);
		public delegate void ExceptionCallback(string message);
		/// <summary>
		/// The delegates are kept in static fields because the native side holds only function
		/// pointers to them. Without a managed reference, the garbage collector could collect a
		/// delegate, and a later native call through its pointer would fail.
		/// </summary>
		private static ExceptionCallback applicationDelegate;
		private static ExceptionCallback arithmeticDelegate;
		private static ExceptionCallback divideByZeroDelegate;
		private static ExceptionCallback indexOutOfRangeDelegate;
		private static ExceptionCallback invalidCastDelegate;
		private static ExceptionCallback invalidOperationDelegate;
		private static ExceptionCallback ioDelegate;
		private static ExceptionCallback nullReferenceDelegate;
		private static ExceptionCallback outOfMemoryDelegate;
		private static ExceptionCallback overflowDelegate;
		private static ExceptionCallback systemDelegate;
		private static ArgumentExceptionCallback argumentDelegate;
		private static ArgumentExceptionCallback argumentNullDelegate;
		private static ArgumentExceptionCallback argumentOutOfRangeDelegate;
		/// <summary>
		/// The eleven parameters are positional. The static constructor passes application,
		/// arithmetic, divide-by-zero, index, cast, invalid-operation, IO, null-reference,
		/// out-of-memory, overflow and system, in that order. Reordering them makes the native side
		/// raise the wrong exception type.
		/// </summary>
		[DllImport("BCFMCore.dll", EntryPoint="SWIGRegisterExceptionCallbacks_Core_Common")]
		public static extern void RegisterExceptionCallbacks(ExceptionCallbacks.ExceptionCallback p0, ExceptionCallbacks.ExceptionCallback p1, ExceptionCallbacks.ExceptionCallback p2, ExceptionCallbacks.ExceptionCallback p3, ExceptionCallbacks.ExceptionCallback p4, ExceptionCallbacks.ExceptionCallback p5, ExceptionCallbacks.ExceptionCallback p6, ExceptionCallbacks.ExceptionCallback p7, ExceptionCallbacks.ExceptionCallback p8, ExceptionCallbacks.ExceptionCallback p9, ExceptionCallbacks.ExceptionCallback p10);

		[DllImport("BCFMCore.dll", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_Core_Common")]
		public static extern void RegisterExceptionArgumentCallbacks(ExceptionCallbacks.ArgumentExceptionCallback p0, ExceptionCallbacks.ArgumentExceptionCallback p1, ExceptionCallbacks.ArgumentExceptionCallback p2);
			/// <summary>
			/// Each of these handlers takes the current thread's pending exception first, which
			/// clears it, and uses it as the inner exception. This builds a chain when native code
			/// reports more than one error before the caller checks. For example, an IO error
			/// followed by an application error gives an ApplicationException whose inner exception
			/// is the IOException.
			/// </summary>
			private static void SetPendingApplicationException(object c) {
				PushPendingException(new System.ApplicationException((string)c, (System.Exception)GetPendingException()));
			}

			private static void SetPendingArithmeticException(object c) {
				PushPendingException(new System.ArithmeticException((string)c, (System.Exception)GetPendingException()));
			}

			private static void SetPendingDivideByZeroException(object c) {
				PushPendingException(new System.DivideByZeroException((string)c, (System.Exception)GetPendingException()));
			}

			private static void SetPendingIndexOutOfRangeException(object c) {
				PushPendingException(new System.IndexOutOfRangeException((string)c, (System.Exception)GetPendingException()));
			}

			private static void SetPendingInvalidCastException(object c) {
				PushPendingException(new System.InvalidCastException((string)c, (System.Exception)GetPendingException()));
			}

			private static void SetPendingInvalidOperationException(object c) {
				PushPendingException(new System.InvalidOperationException((string)c, (System.Exception)GetPendingException()));
			}

			private static void SetPendingIOException(object c) {
				PushPendingException(new System.IO.IOException((string)c, (System.Exception)GetPendingException()));
			}

			private static void SetPendingNullReferenceException(object c) {
				PushPendingException(new System.NullReferenceException((string)c, (System.Exception)GetPendingException()));
			}

			private static void SetPendingOutOfMemoryException(object c) {
				PushPendingException(new System.OutOfMemoryException((string)c, (System.Exception)GetPendingException()));
			}

			private static void SetPendingOverflowException(object c) {
				PushPendingException(new System.OverflowException((string)c, (System.Exception)GetPendingException()));
			}

			private static void SetPendingSystemException(object c) {
				PushPendingException(new System.SystemException((string)c, (System.Exception)GetPendingException()));
			}

			private static void SetPendingArgumentException(object c, object e) {
				PushPendingException(new System.ArgumentException((string)c, (string)e, (System.Exception)GetPendingException()));
			}

			/// <summary>
			/// ArgumentNullException is built from a parameter name and a message, with no inner
			/// exception. A pending exception is therefore folded into the text: its message is
			/// appended after a string-table separator. The constructor takes the parameter name
			/// (e) first and the message (c) second.
			/// </summary>
			private static void SetPendingArgumentNullException(object c, object e) {
				System.Exception pending = (System.Exception)GetPendingException();
				if (pending != null)
					c = ConcatStrings(c, GetResourceString(89954), GetExceptionMessage(pending));
				PushPendingException(new System.ArgumentNullException((string)e, (string)c));
			}

			/// <summary>
			/// Uses the same message folding as the null-argument case, because this constructor
			/// also takes the parameter name and message without an inner exception.
			/// </summary>
			private static void SetPendingArgumentOutOfRangeException(object c, object e) {
				System.Exception pending = (System.Exception)GetPendingException();
				if (pending != null)
					c = ConcatStrings(c, GetResourceString(89954), GetExceptionMessage(pending));
				PushPendingException(new System.ArgumentOutOfRangeException((string)e, (string)c));
			}

			/// <summary>
			/// Registers the delegates for the message-only exceptions first, then the three
			/// argument-exception delegates, each through its own native entry point.
			/// </summary>
			static ExceptionCallbacks() {
				InitializeRuntime();
				nullReferenceDelegate = new ExceptionCallback(SetPendingNullReferenceException);
				indexOutOfRangeDelegate = new ExceptionCallback(SetPendingIndexOutOfRangeException);
				outOfMemoryDelegate = new ExceptionCallback(SetPendingOutOfMemoryException);
				overflowDelegate = new ExceptionCallback(SetPendingOverflowException);
				divideByZeroDelegate = new ExceptionCallback(SetPendingDivideByZeroException);
				arithmeticDelegate = new ExceptionCallback(SetPendingArithmeticException);
				applicationDelegate = new ExceptionCallback(SetPendingApplicationException);
				ioDelegate = new ExceptionCallback(SetPendingIOException);
				invalidCastDelegate = new ExceptionCallback(SetPendingInvalidCastException);
				invalidOperationDelegate = new ExceptionCallback(SetPendingInvalidOperationException);
				systemDelegate = new ExceptionCallback(SetPendingSystemException);
				argumentDelegate = new ArgumentExceptionCallback(SetPendingArgumentException);
				argumentNullDelegate = new ArgumentExceptionCallback(SetPendingArgumentNullException);
				argumentOutOfRangeDelegate = new ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);
				RegisterExceptionCallbacks(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
				RegisterExceptionArgumentCallbacks(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
			}

			public ExceptionCallbacks() {
				EnsureLoaded();
				InitializeInstance(this);
			}
			/// <summary>
			/// Removes the pending exception as well as returning it. Callers that only want to
			/// look at it would clear it.
			/// </summary>
			internal static object GetPendingException() {
				return PendingExceptions.TakePendingException();
			}
			internal static void PushPendingException(object c) {
				PendingExceptions.SetPending(c);
			}
			internal static object GetResourceString(int c) {
				return Resources2.StringTable.GetString(c);
			}
			internal static object GetExceptionMessage(object c) {
				return ((System.Exception)c).Message;
			}
			internal static object ConcatStrings(object c, object e, object g) {
				return string.Concat((string)c, (string)e, (string)g);
			}
			internal static void EnsureLoaded() {
				App.Startup.StartupHelper.WarmUp();
			}
		}

		public partial class PendingExceptions {
			/// <summary>
			/// Each thread has its own pending slot, while numExceptionsPending is shared by all
			/// threads. The counter therefore tracks how many threads currently hold an exception.
			/// </summary>
			[ThreadStatic]
			private static Exception pendingException;

			private static int numExceptionsPending;

			private static object exceptionsLock;

			/// <summary>
			/// The shared counter is a quick first test. The result is true only if this thread's
			/// own slot is filled, so an exception pending on another thread still gives false
			/// here.
			/// </summary>
			public static bool Pending {
				get {
					bool pending = false;
					if (numExceptionsPending > 0) {
						if (pendingException != null) {
							pending = true;
						}
					}
					return pending;
				}
			}

			/// <summary>
			/// Only one exception can be pending per thread. If one is already stored, this throws
			/// an ApplicationException instead. Its message wraps the existing exception's text
			/// between two string-table entries, and the new exception becomes its inner exception.
			/// The existing exception stays pending and the counter does not change. The counter
			/// update is locked because the counter is shared, while the thread-static slot needs
			/// no lock.
			/// </summary>
			public static void SetPending(object c) {
				if (pendingException != null) {
					throw new ApplicationException((string)ConcatPendingStrings(GetResourceStringForPending(89994), pendingException.ToString(), GetResourceStringForPending(90174)), (Exception)c);
				}
				pendingException = (Exception)c;
				lock (exceptionsLock) {
					numExceptionsPending++;
				}
			}

			/// <summary>
			/// Returns null if this thread has nothing pending. Clearing the slot and decrementing
			/// the counter happen together, which keeps the counter equal to the number of threads
			/// with an exception.
			/// </summary>
			public static Exception TakePendingException() {
				Exception result = null;
				if (numExceptionsPending > 0) {
					if (pendingException != null) {
						result = pendingException;
						pendingException = null;
						lock (exceptionsLock) {
							numExceptionsPending--;
						}
					}
				}

				return result;
			}

			/// <summary>
			/// SetPending and TakePendingException both lock on exceptionsLock, so it must exist
			/// before either of them runs.
			/// </summary>
			static PendingExceptions() {
				EnsureLoaded();
				exceptionsLock = new object();
			}

			public PendingExceptions() {
				EnsureLoaded();
				InitializeInstance(this);
			}

			internal static object GetResourceStringForPending(int c) {
				return Resources2.StringTable.GetString(c);
			}

			internal static object ConcatPendingStrings(object c, object e, object g) {
				return string.Concat((string)c, (string)e, (string)g);
			}

			internal static void EnsureLoaded() {
				App.Startup.StartupHelper.WarmUp();
			}
		}

        protected partial class StringCallbacks {
			/// <summary>
			/// CreateString only casts. Turning the native character pointer into a managed string,
			/// and back for the return value, is done by the default interop marshaling of the
			/// delegate's string parameter and return type.
			/// </summary>
			public delegate string StringCallbackDelegate(string message);

			private static StringCallbackDelegate stringDelegate;

			[DllImport("BCFMCore.dll", EntryPoint="SWIGRegisterStringCallback_Core_Common")]
			public static extern void RegisterStringCallback(StringCallbacks.StringCallbackDelegate p0);
			private static string CreateString(object c) {
				return (string)c;
			}

			static StringCallbacks() {
				EnsureLoaded();
				stringDelegate = new StringCallbackDelegate(CreateString);
				RegisterStringCallback(stringDelegate);
			}

			public StringCallbacks() {
				EnsureLoaded();
				InitializeInstance(this);
			}
			internal static void EnsureLoaded() {
				App.Startup.StartupHelper.WarmUp();
			}
		}

        protected partial class WStringCallbacks {
			/// <summary>
			/// The native side passes a raw pointer and a character count instead of a terminated
			/// string. The returned managed string is marshaled back as a wide string.
			/// </summary>
			[return: MarshalAs(UnmanagedType.LPWStr)]
			public delegate string WStringCallbackDelegate(IntPtr message, int length);

			private static WStringCallbackDelegate wstringUTF16Delegate;

			private static WStringCallbackDelegate wstringUTF32Delegate;

			[DllImport("BCFMCore.dll", EntryPoint="SWIGRegisterWStringCallback_Core_Common")]
			public static extern void RegisterWStringCallbacks(WStringCallbacks.WStringCallbackDelegate p0, WStringCallbacks.WStringCallbackDelegate p1);

			/// <summary>
			/// Reads exactly e UTF-16 code units from c using Marshal.PtrToStringUni.
			/// </summary>
			[return: MarshalAs(UnmanagedType.LPWStr)]
			public static string FromUtf16Ptr([MarshalAs(UnmanagedType.LPWStr)] IntPtr c, int e) {
				return (string)PtrToStringUni(c, e);
			}

			/// <summary>
			/// Here e counts 4-byte UTF-32 characters, not bytes. For example, e = 3 copies 12
			/// bytes and decodes them with Encoding.UTF32, which is little-endian. When e is zero,
			/// the method returns an empty string without reading from the pointer.
			/// </summary>
			[return: MarshalAs(UnmanagedType.LPWStr)]
			public static string FromUtf32Ptr([MarshalAs(UnmanagedType.LPWStr)] IntPtr c, int e) {
				if (e == 0) {
					return string.Empty;
				}

				byte[] array2 = new byte[e * 4];
				CopyToBuffer(c, array2, 0, array2.Length);
				return (string)DecodeString(GetUtf32Encoding(), array2);
			}

			/// <summary>
			/// The UTF-16 converter is passed first and the UTF-32 converter second. The native
			/// registration receives them by position.
			/// </summary>
			static WStringCallbacks() {
				EnsureLoaded();
				wstringUTF16Delegate = new WStringCallbackDelegate(FromUtf16Ptr);
				wstringUTF32Delegate = new WStringCallbackDelegate(FromUtf32Ptr);
				RegisterWStringCallbacks(wstringUTF16Delegate, wstringUTF32Delegate);
			}

			public WStringCallbacks() {
				EnsureLoaded();
				InitializeInstance(this);
			}
			internal static object PtrToStringUni(IntPtr c, int e) {
				return System.Runtime.InteropServices.Marshal.PtrToStringUni(c, e);
			}

			/// <summary>
			/// Copies o bytes from native memory at c into the byte array e, starting at index g.
			/// </summary>
			internal static void CopyToBuffer(IntPtr c, object e, int g, int o) {
				System.Runtime.InteropServices.Marshal.Copy(c, (byte[])e, g, o);
			}
			internal static object GetUtf32Encoding() {
				return System.Text.Encoding.UTF32;
			}
			internal static object DecodeString(object c, object e) {
				return ((System.Text.Encoding)c).GetString((byte[])e);
			}
			internal static void EnsureLoaded() {
				App.Startup.StartupHelper.WarmUp();
			}
		}

		protected partial class WStringExceptionCallbacks {
			/// <summary>
			/// Takes the same pointer and character count as the wide-string converters. The
			/// handler records an exception and returns nothing.
			/// </summary>
			[return: MarshalAs(UnmanagedType.LPWStr)]
			public delegate void WStringExceptionCallbackDelegate(IntPtr message, int length);

			private static WStringExceptionCallbackDelegate applicationExceptionUTF16Delegate;

			private static WStringExceptionCallbackDelegate applicationExceptionUTF32Delegate;

			[DllImport("BCFMCore.dll", EntryPoint="SWIGRegisterWStringExceptionCallback_Core_Common")]
			public static extern void RegisterWStringExceptionCallbacks(WStringExceptionCallbackDelegate p0, WStringExceptionCallbackDelegate p1);
			private static string ReadUtf16Message([MarshalAs(UnmanagedType.LPWStr)] IntPtr c, int e) {
				return (string)PtrToStringUniForException(c, e);
			}

			[return: MarshalAs(UnmanagedType.LPWStr)]
			public static string ReadUtf32Message([MarshalAs(UnmanagedType.LPWStr)] IntPtr c, int e) {
				if (e == 0) {
					return string.Empty;
				}

				byte[] array2 = new byte[e * 4];
				WStringCallbacks.CopyToBuffer(c, array2, 0, array2.Length);
				return (string)DecodeStringForException(GetUtf32EncodingForException(), array2);
			}

			/// <summary>
			/// Decodes the message with WStringCallbacks.FromUtf16Ptr, then chains the current
			/// pending exception as the inner exception, in the same way as the narrow-string
			/// exception callbacks.
			/// </summary>
			private static void SetPendingApplicationExceptionUtf16([MarshalAs(UnmanagedType.LPWStr)] IntPtr c, int e) {
				PushPendingException(new System.ApplicationException(WStringCallbacks.FromUtf16Ptr(c, e), (System.Exception)GetPendingException()));
			}

			/// <summary>
			/// Same as the UTF-16 handler, but the length is a count of 4-byte characters, decoded
			/// by WStringCallbacks.FromUtf32Ptr.
			/// </summary>
			private static void SetPendingApplicationExceptionUtf32([MarshalAs(UnmanagedType.LPWStr)] IntPtr c, int e) {
				PushPendingException(new System.ApplicationException(WStringCallbacks.FromUtf32Ptr(c, e), (System.Exception)GetPendingException()));
			}

			/// <summary>
			/// Registers the UTF-16 handler first and the UTF-32 handler second. Only
			/// ApplicationException has wide-string callbacks.
			/// </summary>
			static WStringExceptionCallbacks() {
				EnsureLoaded();
				applicationExceptionUTF16Delegate = new WStringExceptionCallbackDelegate(SetPendingApplicationExceptionUtf16);
				applicationExceptionUTF32Delegate = new WStringExceptionCallbackDelegate(SetPendingApplicationExceptionUtf32);
				RegisterWStringExceptionCallbacks(applicationExceptionUTF16Delegate, applicationExceptionUTF32Delegate);
			}

			public WStringExceptionCallbacks() {
				EnsureLoaded();
				InitializeInstance(this);
			}
			internal static object PtrToStringUniForException(IntPtr c, int e) {
				return System.Runtime.InteropServices.Marshal.PtrToStringUni(c, e);
			}

			internal static object GetUtf32EncodingForException() {
				return System.Text.Encoding.UTF32;
			}

			internal static object DecodeStringForException(object c, object e) {
				return ((System.Text.Encoding)c).GetString((byte[])e);
			}

			/// <summary>
			/// Like ExceptionCallbacks.GetPendingException, this removes the current thread's
			/// pending exception as it returns it.
			/// </summary>
			internal static object GetPendingException() {
				return PendingExceptions.TakePendingException();
			}

			/// <summary>
			/// Goes through PendingExceptions.SetPending, so it throws if this thread already has
			/// an exception pending.
			/// </summary>
			internal static void PushPendingException(object c) {
				PendingExceptions.SetPending(c);
			}
			internal static void EnsureLoaded() {
				App.Startup.StartupHelper.WarmUp();
			}
		}
	}

}
