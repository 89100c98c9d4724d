/*
 * Wraps a natively held list of strings behind IList<string>, sending most operations through a
 * native handle to NativeBindings.NativeMethods. Most calls that read or change items check a
 * pending-error flag right after the native call and rethrow the stored exception, so native
 * failures surface as .NET exceptions. A wrapper may or may not own its native memory, and Dispose
 * releases it only when owned. The nested enumerator records the count when it is created, stops
 * once the count differs, and reads each item through the indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace StringCollections {
	internal class NativeStringList : IDisposable, IEnumerable, System.Collections.Generic.IList<global::System.String>, System.Collections.Generic.ICollection<global::System.String>, System.Collections.Generic.IEnumerable<global::System.String> {
		/// <summary>
		/// Native pointer wrapped in a HandleRef tied to this object, so the wrapper is not
		/// collected while a native call that uses it is still running.
		/// </summary>
		private HandleRef swigCPtr;
		/// <summary>
		/// True when Dispose must release the native memory; GetRange and CreateRepeated build
		/// their results with true.
		/// </summary>
		protected bool swigCMemOwn;

		/// <summary>
		/// c is the native pointer and e the ownership flag; the ErrorHandler startup hook runs
		/// before any field is set.
		/// </summary>
		internal NativeStringList(IntPtr c, bool e) {
			ThrowNativeError();
			this.swigCPtr = new HandleRef(this, (c));
			swigCMemOwn = e;
		}

		/// <summary>
		/// A null argument yields a zero handle; any argument that is not a NativeStringList throws
		/// InvalidCastException from the cast.
		/// </summary>
		internal static HandleRef GetNativeHandle(object c) {
			return (c == null) ? new HandleRef(null, IntPtr.Zero) : ((NativeStringList)c).swigCPtr;
		}

		/// <summary>
		/// The lock keeps two threads from releasing the same native memory. Ownership is cleared
		/// before the release and the handle is zeroed afterwards, so a repeated Dispose skips both
		/// steps but still calls SuppressFinalize.
		/// </summary>
		public virtual void Dispose() {
			lock(this) {
				if (swigCPtr.Handle != (IntPtr)0) {
				if (swigCMemOwn) {
				swigCMemOwn = false;
					NativeBindings.NativeMethods.EGg7uDMFKw(this.swigCPtr);
				}
				this.swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
				SuppressFinalize(this);
			}
		}

		public bool IsFixedSize {
			get {
				return false;
			}
		}

		public bool IsReadOnly {
			get {
				return false;
			}
		}

		public string this[int c]  {
			get {
			return GetItem(c);
	}
	set {
	SetItem(c, value);
	}
	}

		public int Capacity {
			get {
			return (int)GetCapacity();
	}
	// int and uint are compared as long, so negative values are rejected as well; with Count 5,
	// setting 3 throws and setting 10 calls Reserve(10).
	set { if (value < this.GetSize())
		throw new System.ArgumentOutOfRangeException((string)GetResourceString(178));
			this.Reserve((uint)value);
	}
	}

		/// <summary>
		/// The native size is unsigned and is cast to int.
		/// </summary>
		public int Count {
			get {
			return (int)GetSize();
	}
	}

		public bool IsSynchronized {
			get {
				return false;
			}
		}

		public void CopyAllTo(String[] c) {
			CopyRangeTo(0, c, 0, this.Count);
		}

		public void CopyTo(String[] c, int e) {
			CopyRangeTo(0, c, e, this.Count);
		}

		/// <summary>
		/// c is the source index, e the target array, g the target index and o the item count. With
		/// Count 4, c=2 and o=3 gives 5 &gt; 4 and throws; with an array of length 5, g=3 and o=3
		/// gives 6 &gt; 5 and throws.
		/// </summary>
		public void CopyRangeTo(int c, string[] e, int g, int o) {
			if (e == null) {
				throw new global::System.ArgumentNullException((string)GetResourceString(198));
			}
			if (c < 0) {
				throw new global::System.ArgumentOutOfRangeException((string)GetResourceString(212), (string)GetResourceString(226));
			}
			if (g < 0) {
				throw new global::System.ArgumentOutOfRangeException((string)GetResourceString(276), (string)GetResourceString(226));
			}
			if (o < 0) {
				throw new global::System.ArgumentOutOfRangeException((string)GetResourceString(300), (string)GetResourceString(226));
			}
			if (GetArrayRank(e) > 1) {
				throw new global::System.ArgumentException((string)GetResourceString(314), (string)GetResourceString(198));
			}
			if (c + o > this.Count) {
				throw new global::System.ArgumentException((string)GetResourceString(366));
			}
			if (g + o > e.Length) {
				throw new global::System.ArgumentException((string)GetResourceString(366));
			}
			// Each item costs its own native call through GetItemCopy, and a pending error stops
			// the copy with earlier slots already written.
			for (int p = 0; p < o; p++) {
				SetArrayValue(e, GetItemCopy(c + p), g + p);
			}
		}

		/// <summary>
		/// Each enumerator request returns a fresh NativeStringEnumerator positioned before the
		/// first item.
		/// </summary>
		IEnumerator<global::System.String> global::System.Collections.Generic.IEnumerable<global::System.String>.GetEnumerator()
	    {
	       return new NativeStringEnumerator(this);
	    }

		IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
	    {
	       return new NativeStringEnumerator(this);
	    }

		public NativeStringEnumerator GetNativeEnumerator()
	    {
	       return new NativeStringEnumerator(this);
	    }

		/// <summary>
		/// Unlike Add, no pending-error check follows this call.
		/// </summary>
		public void Clear() {
			NativeBindings.NativeMethods.b507nRi4cV(swigCPtr);
		}

		/// <summary>
		/// Appends c, then rethrows any error the native side recorded.
		/// </summary>
		public void Add(String c) {
			NativeBindings.NativeMethods.V7E7VpWQPc(swigCPtr, c);
	if (HasPendingError()) throw (Exception)GetPendingError();
		}

		private uint GetSize() {
			return NativeBindings.NativeMethods.XoW7h8ItYT(swigCPtr);
		}

		private uint GetCapacity() {
			return NativeBindings.NativeMethods.bOy7g1lxFD(swigCPtr);
		}

		private void Reserve(uint c) {
			NativeBindings.NativeMethods.eFk7vIkJyA(swigCPtr, c);
		}

		/// <summary>
		/// Used by CopyRangeTo, while the indexer goes through GetItem.
		/// </summary>
		private string GetItemCopy(int c) {
			string ret = NativeBindings.NativeMethods.QU97D0BwFM(swigCPtr, c);
	if (HasPendingError()) throw (Exception)GetPendingError();
		return ret;
		}

		private string GetItem(int c) {
			string ret = NativeBindings.NativeMethods.FAV7K9Hy9G(swigCPtr, c);
	if (HasPendingError()) throw (Exception)GetPendingError();
		return ret;
		}

		private void SetItem(int c, String e) {
			NativeBindings.NativeMethods.Lo27MtoEGX(swigCPtr, c, e);
	if (HasPendingError()) throw (Exception)GetPendingError();
		}

		public void AppendAll(NativeStringList c) {
			NativeBindings.NativeMethods.JNQ7drQHyw(swigCPtr, GetHandleOf(c));
    if (HasPendingError()) throw (Exception)GetPendingError();
		}

		/// <summary>
		/// The returned list owns its native memory; a null native pointer gives null instead of a
		/// wrapper.
		/// </summary>
		public NativeStringList GetRange(int c, int e) {
			IntPtr t = NativeBindings.NativeMethods.dtX7mpwypE(swigCPtr, c, e);
			NativeStringList ret = (IsNullHandle(t, IntPtr.Zero)) ? null : new NativeStringList(t, true);
	if (HasPendingError()) throw (Exception)GetPendingError();
		return ret;
		}

		public void Insert(int c, String e) {
			NativeBindings.NativeMethods.c8j7rflEcp(swigCPtr, c, e);
	if (HasPendingError()) throw (Exception)GetPendingError();
		}

		/// <summary>
		/// GetHandleOf turns a null e into a zero handle before it is passed on.
		/// </summary>
		public void InsertRange(int c, NativeStringList e) {
			NativeBindings.NativeMethods.Rtj7Sd88VC(swigCPtr, c, GetHandleOf(e));
    if (HasPendingError()) throw (Exception)GetPendingError();
		}

		public void RemoveAt(int c) {
			NativeBindings.NativeMethods.Ewf70XTIng(swigCPtr, c);
	if (HasPendingError()) throw (Exception)GetPendingError();
		}

		public void RemoveRange(int c, int e) {
			NativeBindings.NativeMethods.vRo7x28bsR(swigCPtr, c, e);
	if (HasPendingError()) throw (Exception)GetPendingError();
		}

		/// <summary>
		/// c is cast to String before the native call, so a non-string argument throws
		/// InvalidCastException; the result owns its memory, or is null for a null pointer.
		/// </summary>
		public static NativeStringList CreateRepeated(object c, int e) {
			IntPtr t = NativeBindings.NativeMethods.WH57Apu7rN((String)(c), (e));
			NativeStringList ret = (IsNullHandle(t, IntPtr.Zero)) ? null : new NativeStringList(t, true);
	if (HasPendingError()) throw (Exception)GetPendingError();
		return ret;
		}

		/// <summary>
		/// Like Clear and Reserve, this call is not followed by a pending-error check.
		/// </summary>
		public void TrimExcess() {
			NativeBindings.NativeMethods.dmr7NlfJ6v(swigCPtr);
		}

		public void ReverseRange(int c, int e) {
			NativeBindings.NativeMethods.HA27PqNxiJ(swigCPtr, c, e);
	if (HasPendingError()) throw (Exception)GetPendingError();
		}

		public void ReplaceRangeAt(int c, NativeStringList e) {
			NativeBindings.NativeMethods.aiJ7cKF0rd(swigCPtr, c, GetHandleOf(e));
    if (HasPendingError()) throw (Exception)GetPendingError();
		}

		public bool Contains(String c) {
			bool t = NativeBindings.NativeMethods.eU57J3iKGR(swigCPtr, c);
			if (HasPendingError()) throw (Exception)GetPendingError();
			return t;
		}

		public int IndexOf(String c) {
			int t = NativeBindings.NativeMethods.DJg7ePPsPc(swigCPtr, c);
			if (HasPendingError()) throw (Exception)GetPendingError();
			return t;
		}

		public int LastIndexOf(String c) {
			global::System.Int32 t = NativeBindings.NativeMethods.e8U7C30H2o(swigCPtr, c);
			if (HasPendingError()) throw (Exception)GetPendingError();
			return t;
		}

		/// <summary>
		/// Returns the native result directly after the error check.
		/// </summary>
		public bool Remove(String c) {
			bool t = NativeBindings.NativeMethods.PWT7E01diq(swigCPtr, c);
			if (HasPendingError()) throw (Exception)GetPendingError();
			return t;
		}

		/// <summary>
		/// Runs the ErrorHandler startup hook; the constructor calls it first.
		/// </summary>
		internal static void ThrowNativeError() {
			ErrorHandling.ErrorHandler.RunStartupHook();
		}

		internal static void SuppressFinalize(object c) {
			GC.SuppressFinalize(c);
		}

		internal static object GetResourceString(int c) {
			return ResourceLookup.ResourceStrings.GetString(c);
		}

		internal static int GetArrayRank(object c) {
			return ((Array)c).Rank;
		}

		internal static void SetArrayValue(object c, object e, int g) {
			((Array)c).SetValue(e, g);
		}

		/// <summary>
		/// Polled after native calls to decide whether an exception is waiting.
		/// </summary>
		internal static bool HasPendingError() {
			return NativeBindings.NativeMethods.PendingErrors.Pending;
		}

		/// <summary>
		/// Returns the stored exception as object; callers cast it to Exception and throw it.
		/// </summary>
		internal static object GetPendingError() {
			return NativeBindings.NativeMethods.PendingErrors.QkXHPhBYt3();
		}

		internal static HandleRef GetHandleOf(object c) {
			return GetNativeHandle(c);
		}

		/// <summary>
		/// Callers pass IntPtr.Zero as e to test for a null native pointer.
		/// </summary>
		internal static bool IsNullHandle(IntPtr c, IntPtr e) {
			return c == e;
		}

	    /// <summary>
	    /// Reads items lazily through the list's indexer and tracks position with an index that
	    /// starts at -1.
	    /// </summary>
	    public sealed class NativeStringEnumerator : IEnumerator, System.Collections.Generic.IEnumerator<global::System.String>, IDisposable
	    {
	        private NativeStringList collectionRef;
	        private int currentIndex;
	        private object currentObject;
	        /// <summary>
	        /// Count recorded at construction; MoveNext and Reset compare the live count against
	        /// it.
	        /// </summary>
	        private int currentSize;

	        public NativeStringEnumerator(NativeStringList c)
	{
				ThrowNativeError();
				collectionRef = c;
	            currentIndex = -1;
	            currentObject = null;
				currentSize = GetCollectionCount(collectionRef);
			}

	    public string Current
		{
	      get
	      {
	        // Throws before the first MoveNext, past the last item, or when no item is cached
	        // because the last MoveNext failed.
	        if (currentIndex == -1) throw new System.InvalidOperationException((string)GetResourceString(90180));
	        else if (currentIndex > currentSize - 1) throw new System.InvalidOperationException((string)GetResourceString(90232));
	        else if (currentObject == null) throw new System.InvalidOperationException((string)GetResourceString(90278));
	        return (string)currentObject;
	      }
	    }

	    object global::System.Collections.IEnumerator.Current
		{
	       get
		   {
	             return Current;
	       }
	    }

	    /// <summary>
	    /// Advances only when the next index is in range and the count still equals the recorded
	    /// one. With a recorded count of 3 and a live count of 4 it returns false even though items
	    /// remain, and it clears the cached item so Current throws.
	    /// </summary>
	    public bool MoveNext()
	{
	       int size = GetCollectionCount(collectionRef);
	       bool moveOkay = (currentIndex+1 < size && size == currentSize);
	       if (moveOkay)
		   {
	              currentIndex++;
	              currentObject = GetCollectionItem(collectionRef, currentIndex);
	       }
	       else currentObject = null;
	       return moveOkay;
	    }

		/// <summary>
		/// Position is rewound before the count check, so the enumerator is reset even when the
		/// exception is thrown.
		/// </summary>
		public void Reset()
	{
	       currentIndex = -1;
	       currentObject = null;
	       if (GetCollectionCount(collectionRef) != currentSize) throw new System.InvalidOperationException((string)GetResourceString(90278));
	    }

		/// <summary>
		/// Only clears the position and cached item; the list and its native memory are left alone.
		/// </summary>
		public void Dispose()
	{
			currentIndex = -1;
	        currentObject = null;
	    }

		internal static void ThrowNativeError() {
			ErrorHandling.ErrorHandler.RunStartupHook();
		}

		internal static int GetCollectionCount(object c) {
			return ((NativeStringList)c).Count;
		}

		internal static object GetResourceString(int c) {
			return ResourceLookup.ResourceStrings.GetString(c);
		}

		/// <summary>
		/// Goes through the indexer, so native errors come back as exceptions here too.
		/// </summary>
		internal static object GetCollectionItem(object c, int e) {
			return ((NativeStringList)c)[e];
		}
		}
	}
}
