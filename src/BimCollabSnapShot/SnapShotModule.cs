using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using App.Metadata;
using Resources2;

namespace BimCollabSnapShot {

[GeneratedCode("SWIG", "3.0.2")]
internal class SnapShotModule {
	protected static ExceptionHelper swigExceptionHelper;
	protected static StringHelper swigStringHelper;

	[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_SnapShot_SetImage", CharSet=CharSet.Unicode)]
	public static extern void SetImage(HandleRef p0, byte[] p1, uint p2);

	[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_SnapShot_HasImage", CharSet=CharSet.Unicode)]
	public static extern bool HasImage(HandleRef p0);

	[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_SnapShot_GetImage", CharSet=CharSet.Unicode)]
	public static extern void GetImage(HandleRef p0, byte[] p1, uint p2);

	[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_SnapShot_GetImageSize", CharSet=CharSet.Unicode)]
	public static extern uint GetImageSize(HandleRef p0);

	[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_SnapShot_HasThumbnail", CharSet=CharSet.Unicode)]
	public static extern bool HasThumbnail(HandleRef p0);

	[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_SnapShot_GetThumbnail", CharSet=CharSet.Unicode)]
	public static extern void GetThumbnail(HandleRef p0, byte[] p1, uint p2);

	[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_SnapShot_GetThumbnailSize", CharSet=CharSet.Unicode)]
	public static extern uint GetThumbnailSize(HandleRef p0);

	[DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_SnapShot", CharSet=CharSet.Unicode)]
	public static extern IntPtr CreateSnapShot();

	[DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_SnapShot", CharSet=CharSet.Unicode)]
	public static extern void DeleteSnapShot(HandleRef p0);

	[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_SnapShot_SWIGUpcast", CharSet=CharSet.Unicode)]
	public static extern IntPtr UpcastSnapShot(IntPtr p0);

	static SnapShotModule() {
		swigExceptionHelper = new ExceptionHelper();
		swigStringHelper = new StringHelper();
	}

	protected class ExceptionHelper
	{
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

		[DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_SnapShot", CharSet=CharSet.Unicode)]
		public static extern void RegisterExceptionCallbacks(ExceptionCallback p0, ExceptionCallback p1, ExceptionCallback p2, ExceptionCallback p3, ExceptionCallback p4, ExceptionCallback p5, ExceptionCallback p6, ExceptionCallback p7, ExceptionCallback p8, ExceptionCallback p9, ExceptionCallback p10);

		[DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_SnapShot", CharSet=CharSet.Unicode)]
		public static extern void RegisterExceptionArgumentCallbacks(ArgumentExceptionCallback p0, ArgumentExceptionCallback p1, ArgumentExceptionCallback p2);

		private static void SetPendingApplicationException(object message) {
			SetPendingException(new ApplicationException((string)message, (Exception)FetchPendingException()));
		}

		private static void SetPendingArithmeticException(object message) {
			SetPendingException(new ArithmeticException((string)message, (Exception)FetchPendingException()));
		}

		private static void SetPendingDivideByZeroException(object message) {
			SetPendingException(new DivideByZeroException((string)message, (Exception)FetchPendingException()));
		}

		private static void SetPendingIndexOutOfRangeException(object message) {
			SetPendingException(new IndexOutOfRangeException((string)message, (Exception)FetchPendingException()));
		}

		private static void SetPendingInvalidCastException(object message) {
			SetPendingException(new InvalidCastException((string)message, (Exception)FetchPendingException()));
		}

		private static void SetPendingInvalidOperationException(object message) {
			SetPendingException(new InvalidOperationException((string)message, (Exception)FetchPendingException()));
		}

		private static void SetPendingIOException(object message) {
			SetPendingException(new System.IO.IOException((string)message, (Exception)FetchPendingException()));
		}

		private static void SetPendingNullReferenceException(object message) {
			SetPendingException(new NullReferenceException((string)message, (Exception)FetchPendingException()));
		}

		private static void SetPendingOutOfMemoryException(object message) {
			SetPendingException(new OutOfMemoryException((string)message, (Exception)FetchPendingException()));
		}

		private static void SetPendingOverflowException(object message) {
			SetPendingException(new OverflowException((string)message, (Exception)FetchPendingException()));
		}

		private static void SetPendingSystemException(object message) {
			SetPendingException(new SystemException((string)message, (Exception)FetchPendingException()));
		}

		private static void SetPendingArgumentException(object message, object paramName) {
			SetPendingException(new ArgumentException((string)message, (string)paramName, (Exception)FetchPendingException()));
		}

		private static void SetPendingArgumentNullException(object message, object paramName) {
			Exception inner = (Exception)FetchPendingException();
			if (inner != null)
				message = ConcatMessages(message, GetMessage(89954), GetExceptionMessage(inner));
			SetPendingException(new ArgumentNullException((string)paramName, (string)message));
		}

		private static void SetPendingArgumentOutOfRangeException(object message, object paramName) {
			Exception inner = (Exception)FetchPendingException();
			if (inner != null)
				message = ConcatMessages(message, GetMessage(89954), GetExceptionMessage(inner));
			SetPendingException(new ArgumentOutOfRangeException((string)paramName, (string)message));
		}

		static ExceptionHelper() {
			applicationDelegate = new ExceptionCallback(SetPendingApplicationException);
			arithmeticDelegate = new ExceptionCallback(SetPendingArithmeticException);
			divideByZeroDelegate = new ExceptionCallback(SetPendingDivideByZeroException);
			indexOutOfRangeDelegate = new ExceptionCallback(SetPendingIndexOutOfRangeException);
			invalidCastDelegate = new ExceptionCallback(SetPendingInvalidCastException);
			invalidOperationDelegate = new ExceptionCallback(SetPendingInvalidOperationException);
			ioDelegate = new ExceptionCallback(SetPendingIOException);
			nullReferenceDelegate = new ExceptionCallback(SetPendingNullReferenceException);
			outOfMemoryDelegate = new ExceptionCallback(SetPendingOutOfMemoryException);
			overflowDelegate = new ExceptionCallback(SetPendingOverflowException);
			systemDelegate = new ExceptionCallback(SetPendingSystemException);
			argumentDelegate = new ArgumentExceptionCallback(SetPendingArgumentException);
			argumentNullDelegate = new ArgumentExceptionCallback(SetPendingArgumentNullException);
			argumentOutOfRangeDelegate = new ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);

			RegisterExceptionCallbacks(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
			RegisterExceptionArgumentCallbacks(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
		}

		internal static object FetchPendingException() {
			return PendingExceptionState.TakePendingException();
		}

		internal static void SetPendingException(object exception) {
			PendingExceptionState.StorePendingException(exception);
		}

		internal static object GetMessage(int id) {
			return StringTable.GetString(id);
		}

		internal static object GetExceptionMessage(object exception) {
			return ((Exception)exception).Message;
		}

		internal static object ConcatMessages(object first, object second, object third) {
			return string.Concat((string)first, (string)second, (string)third);
		}

		public delegate void ExceptionCallback(string message);
		public delegate void ArgumentExceptionCallback(string message, string paramName);
	}

	public class PendingExceptionState
	{
		[ThreadStatic]
		private static Exception pendingException;
		private static int numExceptionsPending;

		public static bool Pending
		{
			get {
				bool pending = false;
				if (numExceptionsPending > 0)
					if (pendingException != null)
						pending = true;
				return pending;
			}
		}

		public static void StorePendingException(object exception) {
			if (pendingException != null)
				throw new ApplicationException((string)ConcatMessages(GetMessage(89994), pendingException.ToString(), GetMessage(90174)), (Exception)exception);
			pendingException = (Exception)exception;
			Type lockType = Type.GetTypeFromHandle(MetadataTokenResolver.GetTypeHandle(33554772));
			lock (lockType) {
				numExceptionsPending++;
			}
		}

		public static Exception TakePendingException() {
			Exception exception = null;
			if (numExceptionsPending > 0) {
				if (pendingException != null) {
					exception = pendingException;
					pendingException = null;
					Type lockType = Type.GetTypeFromHandle(MetadataTokenResolver.GetTypeHandle(33554772));
					lock (lockType) {
						numExceptionsPending--;
					}
				}
			}
			return exception;
		}

		internal static object GetMessage(int id) {
			return StringTable.GetString(id);
		}

		internal static object ConcatMessages(object first, object second, object third) {
			return string.Concat((string)first, (string)second, (string)third);
		}
	}

	protected class StringHelper
	{
		private static StringCallback stringDelegate;

		[DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_SnapShot", CharSet=CharSet.Unicode)]
		public static extern void RegisterStringCallback(StringCallback p0);

		private static string CreateString(object text) {
			return (string)text;
		}

		static StringHelper() {
			stringDelegate = new StringCallback(CreateString);
			RegisterStringCallback(stringDelegate);
		}

		public delegate string StringCallback(string message);
	}
}

}
