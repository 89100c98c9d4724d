/*
 * Wraps a native list of IDSModelIndex items behind a .NET list-style API, with every operation
 * forwarded to NativeMethods through the handle in swigCPtr. The swigCMemOwn flag decides whether
 * Dispose deletes the native list, and ReleaseCPtr can pass that ownership to the caller. After
 * most native calls the code checks NativeMethods.PendingErrorState and rethrows the error it
 * holds, so native failures surface as managed exceptions right after the call. Indexer reads
 * return wrappers that do not own their item, while CopyTo and ToArray return owning copies. The
 * nested enumerator takes a snapshot of Count and treats any change in size as a modification.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public partial class IDSModelIndices : IDisposable, IEnumerable, IEnumerable<IDSModelIndex> {
  /// <summary>
  /// Pairs the native pointer with this wrapper, so the wrapper stays reachable for as long as a
  /// native call that is given the handle is running.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native list; when false, Dispose only drops the pointer and
  /// leaves the native memory alone.
  /// </summary>
  protected bool swigCMemOwn;

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal IDSModelIndices(global::System.IntPtr cPtr, bool cMemoryOwn) {
    // cMemoryOwn is false for wrappers that only borrow native memory, so disposing them never
    // frees it.
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(IDSModelIndices obj) {
    // A null wrapper becomes a zero handle, so native calls receive a null pointer instead of
    // failing on the managed side.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static global::System.Runtime.InteropServices.HandleRef ReleaseCPtr(IDSModelIndices obj) {
    if (obj != null) {
      // Only an owner can hand the memory on, so a borrowed wrapper throws here before any state
      // changes.
      if (!obj.swigCMemOwn)
        throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
      global::System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      // Clearing the flag before Dispose makes Dispose zero the handle without deleting the native
      // list, which now belongs to the caller that receives ptr.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Dispose() {
    Dispose(true);
    // Tells the garbage collector not to run finalization for this object, because its native
    // state has already been released.
    global::System.GC.SuppressFinalize(this);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  protected virtual void Dispose(bool disposing) {
    // The lock, together with clearing swigCMemOwn before the delete, keeps the native list from
    // being deleted twice by concurrent or repeated Dispose calls.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_IDSModelIndices(swigCPtr);
        }
        // The handle is zeroed whether or not the memory was owned, so a second Dispose does
        // nothing and later calls pass a null pointer.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public IDSModelIndices(IEnumerable<IDSModelIndex> c) : this() {
    // A null source throws before any element is added; otherwise elements are appended one at a
    // time in enumeration order through Add.
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (IDSModelIndex element in c) {
      this.Add(element);
    }
  }

  public bool IsFixedSize {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      return false;
    }
  }

  public bool IsReadOnly {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      return false;
    }
  }

  public IDSModelIndex this[int index]  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // The returned wrapper does not own its item and refers to the element stored in the native
      // list, so disposing it leaves the element in place.
      return getitem(index);
    }
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      setitem(index, value);
    }
  }

  public int Capacity {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // The native capacity is unsigned and is cast to int here.
      return (int)capacity();
    }
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      // The negative check must come first, because (uint)-1 is a very large number and would pass
      // the size check; with Count 5, setting 3 throws and setting 10 reserves room for 10.
      if (value < 0 || (uint)value < size())
        throw new ArgumentOutOfRangeException("Capacity");
      reserve((uint)value);
    }
  }

  public int Count {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      return (int)size();
    }
  }

  public bool IsSynchronized {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      return false;
    }
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void CopyTo(IDSModelIndex[] array) 
  {
    // Copies the whole list into the start of array.
    CopyTo(0, array, 0, this.Count);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void CopyTo(IDSModelIndex[] array, int arrayIndex) 
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void CopyTo(int index, IDSModelIndex[] array, int arrayIndex, int count)
  {
    if (array == null)
      throw new ArgumentNullException("array");
    if (index < 0)
      throw new ArgumentOutOfRangeException("index", "Value is less than zero");
    if (arrayIndex < 0)
      throw new ArgumentOutOfRangeException("arrayIndex", "Value is less than zero");
    if (count < 0)
      throw new ArgumentOutOfRangeException("count", "Value is less than zero");
    if (array.Rank > 1)
      throw new ArgumentException("Multi dimensional array.", "array");
    // Both ranges are bounds-checked before anything is written; with Count 4, index 2 and count 3
    // give 5 > 4 and throw, leaving array untouched.
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new ArgumentException("Number of elements to copy is too large.");
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public IDSModelIndex[] ToArray() {
    // The array is sized from Count before the copy, so CopyTo's length check passes exactly.
    IDSModelIndex[] array = new IDSModelIndex[this.Count];
    this.CopyTo(array);
    return array;
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  System.Collections.Generic.IEnumerator<IDSModelIndex> global::System.Collections.Generic.IEnumerable<IDSModelIndex>.GetEnumerator() {
    return new IDSModelIndicesEnumerator(this);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return new IDSModelIndicesEnumerator(this);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public IDSModelIndicesEnumerator GetEnumerator() {
    // foreach binds to this public overload, which returns the concrete enumerator type; the two
    // interface versions above return the same kind of object.
    return new IDSModelIndicesEnumerator(this);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Clear() {
    NativeMethods.Clear(swigCPtr);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Add(IDSModelIndex x) {
    // GetCPtr turns a null element into a zero pointer. The native side reports failure through
    // PendingErrorState, which is checked on the next line.
    NativeMethods.Add(swigCPtr, IDSModelIndex.GetCPtr(x));
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private uint size() {
    return NativeMethods.size(swigCPtr);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private uint capacity() {
    return NativeMethods.capacity(swigCPtr);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private void reserve(uint n) {
    NativeMethods.reserve(swigCPtr, n);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private IDSModelIndex getitemcopy(int index) {
    // The copy is wrapped as owned (true), so disposing the returned object frees the copy and
    // never touches the list's own element.
    IDSModelIndex ret = new IDSModelIndex(NativeMethods.getitemcopy(swigCPtr, index), true);
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
    return ret;
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private IDSModelIndex getitem(int index) {
    // The item is wrapped as not owned (false) because the native list still holds it; the wrapper
    // is only a view.
    IDSModelIndex ret = new IDSModelIndex(NativeMethods.getitem(swigCPtr, index), false);
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
    return ret;
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private void setitem(int index, IDSModelIndex val) {
    NativeMethods.setitem(swigCPtr, index, IDSModelIndex.GetCPtr(val));
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void AddRange(IDSModelIndices values) {
    // Appends the elements of values; a null values is passed on as a zero pointer, and the native
    // side decides how to report it.
    NativeMethods.AddRange(swigCPtr, IDSModelIndices.GetCPtr(values));
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public IDSModelIndices GetRange(int index, int count) {
    global::System.IntPtr cPtr = NativeMethods.GetRange(swigCPtr, index, count);
    // A zero pointer yields null; otherwise the new list is wrapped as owned, so the caller must
    // dispose it. The pending-error check runs after wrapping.
    IDSModelIndices ret = (cPtr == global::System.IntPtr.Zero) ? null : new IDSModelIndices(cPtr, true);
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
    return ret;
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Insert(int index, IDSModelIndex x) {
    NativeMethods.Insert(swigCPtr, index, IDSModelIndex.GetCPtr(x));
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void InsertRange(int index, IDSModelIndices values) {
    NativeMethods.InsertRange(swigCPtr, index, IDSModelIndices.GetCPtr(values));
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void RemoveAt(int index) {
    NativeMethods.RemoveAt(swigCPtr, index);
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void RemoveRange(int index, int count) {
    NativeMethods.RemoveRange(swigCPtr, index, count);
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static IDSModelIndices Repeat(IDSModelIndex value, int count) {
    // Builds a new list that holds count copies of value; the result is owned in the same way as
    // with GetRange.
    global::System.IntPtr cPtr = NativeMethods.Repeat(IDSModelIndex.GetCPtr(value), count);
    IDSModelIndices ret = (cPtr == global::System.IntPtr.Zero) ? null : new IDSModelIndices(cPtr, true);
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
    return ret;
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Reverse() {
    NativeMethods.Reverse__SWIG_0(swigCPtr);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Reverse(int index, int count) {
    NativeMethods.Reverse__SWIG_1(swigCPtr, index, count);
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void SetRange(int index, IDSModelIndices values) {
    NativeMethods.SetRange(swigCPtr, index, IDSModelIndices.GetCPtr(values));
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
  }

  public sealed class IDSModelIndicesEnumerator : IEnumerator, IEnumerator<IDSModelIndex>
  {
    /// <summary>
    /// The list being walked, read again on each MoveNext through Count and the indexer.
    /// </summary>
    private IDSModelIndices collectionRef;
    /// <summary>
    /// Position of the current item; -1 means MoveNext has not yet succeeded.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// The item at currentIndex, or null after a failed move, which Current reports as a modified
    /// collection.
    /// </summary>
    private object currentObject;
    private int currentSize;

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IDSModelIndicesEnumerator(IDSModelIndices collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      // The size snapshot is the only thing used to detect modification, so changes that keep
      // Count the same, such as a setitem, go unnoticed.
      currentSize = collectionRef.Count;
    }

    // Type-safe iterator Current
    public IDSModelIndex Current {
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        // The checks run in order: not started, then past the end, then cleared by a failed move.
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (IDSModelIndex)currentObject;
      }
    }

    // Type-unsafe iterator Current
    object IEnumerator.Current {
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return Current;
      }
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool MoveNext() {
      int size = collectionRef.Count;
      // With 3 items and currentIndex 2, 3 < 3 is false and the move ends. If an Add raises the
      // size to 4 while currentIndex is 1, the move also fails, currentObject becomes null, and
      // Current throws "Collection modified."
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay) {
        currentIndex++;
        // The item comes from the indexer, so it is a non-owning view into the native list.
        currentObject = collectionRef[currentIndex];
      } else {
        currentObject = null;
      }
      return moveOkay;
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Reset() {
      // The position is cleared before the size check, so the enumerator is rewound even when
      // Reset throws. Because currentSize is never refreshed, Reset keeps throwing for as long as
      // Count differs from the snapshot.
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Dispose() {
        // Only the position is reset; the collection it walks is not disposed.
        currentIndex = -1;
        currentObject = null;
    }
  }
}
