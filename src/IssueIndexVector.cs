/*
 * Wraps a native vector of unsigned 32-bit values as a .NET IList<uint>. It keeps the native
 * address in a HandleRef and forwards size, element and range operations to NativeMethods calls.
 * Most calls that take an index or range check NativeMethods.PendingException afterwards and throw
 * the exception it supplies. The swigCMemOwn flag decides whether Dispose makes its native call,
 * and ReleaseOwnership clears that flag before disposing. The nested enumerator reads elements
 * through the indexer and stops once the vector's Count differs from the Count it saw at creation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Interop2;
using Resources2;

public partial class IssueIndexVector : IDisposable, IEnumerable, IList<uint>, ICollection<uint>, IEnumerable<uint>
{
    #region VARIABLES
    private HandleRef swigCPtr;     // || Handle to the native vector instance
    /// <summary>
    /// Cleared by ReleaseOwnership and by Dispose before its native call, so that call runs at most
    /// once per wrapper.
    /// </summary>
    protected bool swigCMemOwn;     // || True when this wrapper owns the native memory
    #endregion

    // || CONSTRUCTORS || //
    #region CONSTRUCTORS

    /// <summary>
    /// @ISSUE_INDEX_VECTOR::CONSTRUCTOR || Wraps an existing native vector pointer
    /// </summary>
    /// <param name="cPtr">Pointer to the native vector</param>
    /// <param name="cMemoryOwn">Whether this wrapper owns the native memory</param>
    internal IssueIndexVector(IntPtr cPtr, bool cMemoryOwn)
    {
        swigCMemOwn = cMemoryOwn;
        // Passing this as the HandleRef wrapper keeps the managed object reachable while native
        // calls receive the handle.
        swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// @ISSUE_INDEX_VECTOR::CONSTRUCTOR || Creates a vector filled with the given values
    /// </summary>
    /// <param name="c">Values to add</param>
    public IssueIndexVector(IEnumerable<uint> c) : this()
    {
        // Null is rejected before anything is added. Values are then appended one Add call at a
        // time in enumeration order, so a sequence 3, 1, 3 yields three elements in that order.
        if (c == null)
        {
            throw new ArgumentNullException(GetResourceString(172));
        }
        foreach (uint value in c)
        {
            Add(value);
        }
    }
    #endregion

    // || HANDLE MANAGEMENT || //
    #region HANDLE_MANAGEMENT

    /// <summary>
    /// @ISSUE_INDEX_VECTOR::GetCPtr || Returns the native handle of the given vector, or a null handle
    /// </summary>
    internal static HandleRef GetCPtr(object c)
    {
        // Any non-null argument is cast to IssueIndexVector, so another type throws
        // InvalidCastException. Null maps to a zero handle, which AddRange, InsertRange and
        // SetRange pass on when given a null vector.
        if (c != null)
        {
            return ((IssueIndexVector)c).swigCPtr;
        }
        return new HandleRef(null, IntPtr.Zero);
    }

    /// <summary>
    /// @ISSUE_INDEX_VECTOR::ReleaseOwnership || Hands the native memory over to the caller and disposes the wrapper
    /// </summary>
    internal static HandleRef ReleaseOwnership(object c)
    {
        if (c != null)
        {
            IssueIndexVector vector = (IssueIndexVector)c;
            // Only an owning wrapper can give its memory away; a borrowed wrapper throws instead.
            if (!vector.swigCMemOwn)
            {
                throw new ApplicationException(GetResourceString(74));
            }
            HandleRef handle = vector.swigCPtr;
            // Ownership is cleared first, so Dispose skips its native call and only zeroes this
            // wrapper's handle. The handle copied at the line above still holds the pointer,
            // because HandleRef is a struct.
            vector.swigCMemOwn = false;
            vector.Dispose();
            return handle;
        }
        return new HandleRef(null, IntPtr.Zero);
    }

    /// <summary>
    /// The work happens in Dispose(bool). GC.SuppressFinalize tells the runtime this object needs
    /// no finalizer run.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Locking the instance makes the check and clear of the handle atomic, so concurrent
        // Dispose calls cannot both reach the native call.
        lock (this)
        {
            // A zero handle means the wrapper was already disposed or released, which makes
            // repeated Dispose calls no-ops.
            if (swigCPtr.Handle != IntPtr.Zero)
            {
                if (swigCMemOwn)
                {
                    swigCMemOwn = false;
                    NativeMethods.SlIjXdB3JW(swigCPtr);
                }
                // The handle is zeroed whether or not this wrapper owned the memory, so a borrowed
                // wrapper also stops referring to the native vector.
                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }
        }
    }
    #endregion

    // || PROPERTIES || //
    #region PROPERTIES

    public bool IsFixedSize
    {
        get { return false; }
    }

    public bool IsReadOnly
    {
        get { return false; }
    }

    public uint this[int index]
    {
        get { return GetItem(index); }
        set { SetItem(index, value); }
    }

    public int Capacity
    {
        // Native size and capacity come back as uint and are cast to int.
        get { return (int)GetCapacity(); }
        set
        {
            // Shrinking below the current size is refused. With 4 elements, setting Capacity to 2
            // throws, while 10 calls Reserve(10). The negative test runs first, so the uint cast
            // never sees a negative value.
            if (value < 0 || (uint)value < GetSize())
            {
                throw new ArgumentOutOfRangeException(GetResourceString(178));
            }
            Reserve((uint)value);
        }
    }

    public int Count
    {
        get { return (int)GetSize(); }
    }

    public bool IsSynchronized
    {
        get { return false; }
    }
    #endregion

    // || COPY AND ENUMERATION || //
    #region COPY_AND_ENUMERATION

    public void CopyTo(uint[] array)
    {
        CopyTo(0, array, 0, Count);
    }

    public void CopyTo(uint[] array, int arrayIndex)
    {
        CopyTo(0, array, arrayIndex, Count);
    }

    /// <summary>
    /// All arguments are validated before any element is copied, so invalid arguments leave the
    /// array untouched.
    /// </summary>
    public void CopyTo(int index, uint[] array, int arrayIndex, int count)
    {
        if (array == null)
        {
            throw new ArgumentNullException(GetResourceString(198));
        }
        if (index < 0)
        {
            throw new ArgumentOutOfRangeException(GetResourceString(212), GetResourceString(226));
        }
        if (arrayIndex < 0)
        {
            throw new ArgumentOutOfRangeException(GetResourceString(276), GetResourceString(226));
        }
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException(GetResourceString(300), GetResourceString(226));
        }
        if (array.Rank > 1)
        {
            throw new ArgumentException(GetResourceString(314), GetResourceString(198));
        }
        // Both ranges must fit. With Count 5, index 3 and count 3 give 6, which exceeds 5, so the
        // call throws; index 2 and count 3 copies elements 2 to 4.
        if (index + count > Count || arrayIndex + count > array.Length)
        {
            throw new ArgumentException(GetResourceString(366));
        }
        // Each element is read by its own native call through GetItemCopy, whose pending-exception
        // check can still throw partway through the copy.
        for (int i = 0; i < count; i++)
        {
            array[arrayIndex + i] = GetItemCopy(index + i);
        }
    }

    public uint[] ToArray()
    {
        // The array is sized from Count before copying, so CopyTo's range check passes for the
        // whole vector.
        uint[] array = new uint[Count];
        CopyTo(array);
        return array;
    }

    IEnumerator<uint> IEnumerable<uint>.GetEnumerator()
    {
        return new IssueIndexVectorEnumerator(this);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return new IssueIndexVectorEnumerator(this);
    }

    /// <summary>
    /// With this public, strongly typed overload, foreach uses IssueIndexVectorEnumerator directly.
    /// Both explicit interface versions return the same type.
    /// </summary>
    public IssueIndexVectorEnumerator GetEnumerator()
    {
        return new IssueIndexVectorEnumerator(this);
    }
    #endregion

    // || VECTOR OPERATIONS || //
    #region VECTOR_OPERATIONS

    public void Clear()
    {
        NativeMethods.oQhLcavbON(swigCPtr);
    }

    public void Add(uint x)
    {
        NativeMethods.dA0LUahTdT(swigCPtr, x);
    }

    private uint GetSize()
    {
        return NativeMethods.xZIL9rR6OE(swigCPtr);
    }

    private uint GetCapacity()
    {
        return NativeMethods.r7BLaj8p0X(swigCPtr);
    }

    private void Reserve(uint n)
    {
        NativeMethods.S7BLKWc5uZ(swigCPtr, n);
    }

    /// <summary>
    /// CopyTo reads through this method, while the indexer uses GetItem. Each calls its own native
    /// entry point and then checks for a pending exception.
    /// </summary>
    private uint GetItemCopy(int index)
    {
        uint result = NativeMethods.jCOL1NKCNr(swigCPtr, index);
        // The pending flag is checked right after the native call; when it is set, the exception
        // object from PendingException is thrown here. The same pattern follows each index- or
        // range-taking call below.
        if (NativeMethods.PendingException.Pending)
        {
            throw NativeMethods.PendingException.yVQTFY36UT();
        }
        return result;
    }

    private uint GetItem(int index)
    {
        uint result = NativeMethods.dRpLO8bl32(swigCPtr, index);
        if (NativeMethods.PendingException.Pending)
        {
            throw NativeMethods.PendingException.yVQTFY36UT();
        }
        return result;
    }

    private void SetItem(int index, uint value)
    {
        NativeMethods.yuYL3uZcCl(swigCPtr, index, value);
        if (NativeMethods.PendingException.Pending)
        {
            throw NativeMethods.PendingException.yVQTFY36UT();
        }
    }

    public void AddRange(IssueIndexVector values)
    {
        NativeMethods.HWLLihc9xg(swigCPtr, GetCPtr(values));
        if (NativeMethods.PendingException.Pending)
        {
            throw NativeMethods.PendingException.yVQTFY36UT();
        }
    }

    public IssueIndexVector GetRange(int index, int count)
    {
        IntPtr cPtr = NativeMethods.LqCLEvtWuX(swigCPtr, index, count);
        // A zero pointer becomes null. Otherwise the new wrapper owns the returned native vector,
        // separate from this one, and its own Dispose makes the native call.
        IssueIndexVector result = (cPtr == IntPtr.Zero) ? null : new IssueIndexVector(cPtr, true);
        if (NativeMethods.PendingException.Pending)
        {
            throw NativeMethods.PendingException.yVQTFY36UT();
        }
        return result;
    }

    public void Insert(int index, uint x)
    {
        NativeMethods.l2CLwBfRnX(swigCPtr, index, x);
        if (NativeMethods.PendingException.Pending)
        {
            throw NativeMethods.PendingException.yVQTFY36UT();
        }
    }

    public void InsertRange(int index, IssueIndexVector values)
    {
        NativeMethods.JGRLQ4CLDZ(swigCPtr, index, GetCPtr(values));
        if (NativeMethods.PendingException.Pending)
        {
            throw NativeMethods.PendingException.yVQTFY36UT();
        }
    }

    public void RemoveAt(int index)
    {
        NativeMethods.ILWLTc2Qte(swigCPtr, index);
        if (NativeMethods.PendingException.Pending)
        {
            throw NativeMethods.PendingException.yVQTFY36UT();
        }
    }

    public void RemoveRange(int index, int count)
    {
        NativeMethods.miXLoedaBD(swigCPtr, index, count);
        if (NativeMethods.PendingException.Pending)
        {
            throw NativeMethods.PendingException.yVQTFY36UT();
        }
    }

    public static IssueIndexVector Repeat(uint value, int count)
    {
        IntPtr cPtr = NativeMethods.WqyLDxc4cG(value, count);
        // Like GetRange, a non-zero pointer becomes an owning wrapper, and the pending check runs
        // after wrapping.
        IssueIndexVector result = (cPtr == IntPtr.Zero) ? null : new IssueIndexVector(cPtr, true);
        if (NativeMethods.PendingException.Pending)
        {
            throw NativeMethods.PendingException.yVQTFY36UT();
        }
        return result;
    }

    public void Reverse()
    {
        NativeMethods.g9OLBDIJnn(swigCPtr);
    }

    public void Reverse(int index, int count)
    {
        NativeMethods.ypMLg0H20Z(swigCPtr, index, count);
        if (NativeMethods.PendingException.Pending)
        {
            throw NativeMethods.PendingException.yVQTFY36UT();
        }
    }

    public void SetRange(int index, IssueIndexVector values)
    {
        NativeMethods.R5vLIrZMIi(swigCPtr, index, GetCPtr(values));
        if (NativeMethods.PendingException.Pending)
        {
            throw NativeMethods.PendingException.yVQTFY36UT();
        }
    }

    public bool Contains(uint value)
    {
        return NativeMethods.B6JLHqRcYS(swigCPtr, value);
    }

    public int IndexOf(uint value)
    {
        return NativeMethods.xoFLSwcdo1(swigCPtr, value);
    }

    public int LastIndexOf(uint value)
    {
        return NativeMethods.Ge1LzQYWFN(swigCPtr, value);
    }

    public bool Remove(uint value)
    {
        return NativeMethods.HX9j4EtwEV(swigCPtr, value);
    }
    #endregion

    // || HELPERS || //
    #region HELPERS

    /// <summary>
    /// @ISSUE_INDEX_VECTOR::GetResourceString || Looks up a message from the string table
    /// </summary>
    private static string GetResourceString(int id)
    {
        return StringTable.GetString(id);
    }
    #endregion

    // || ENUMERATOR || //
    #region ENUMERATOR

    public sealed class IssueIndexVectorEnumerator : IEnumerator, IEnumerator<uint>, IDisposable
    {
        /// <summary>
        /// currentIndex is -1 before the first MoveNext, and currentObject holds the boxed current
        /// element. currentSize is the Count captured at construction, which later calls compare
        /// against to detect a change in length.
        /// </summary>
        private IssueIndexVector collectionRef;
        private int currentIndex;
        private object currentObject;
        private int currentSize;

        public IssueIndexVectorEnumerator(IssueIndexVector collection)
        {
            collectionRef = collection;
            currentIndex = -1;
            currentObject = null;
            currentSize = collectionRef.Count;
        }

        public uint Current
        {
            get
            {
                // The three checks cover reading before the first MoveNext, reading past the last
                // element, and reading after MoveNext returned false and cleared currentObject.
                if (currentIndex == -1)
                {
                    throw new InvalidOperationException(GetResourceString(90180));
                }
                if (currentIndex > currentSize - 1)
                {
                    throw new InvalidOperationException(GetResourceString(90232));
                }
                if (currentObject == null)
                {
                    throw new InvalidOperationException(GetResourceString(90278));
                }
                return (uint)currentObject;
            }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            int size = collectionRef.Count;
            // Moving fails once the next index reaches the end or Count no longer equals
            // currentSize. A 3-element vector gives true three times (indices 0, 1, 2) and false
            // on the fourth call, and adding an element mid-loop makes the next call return false.
            // Only length changes are seen, so replacing an element through the indexer goes
            // unnoticed.
            bool moveOkay = (currentIndex + 1 < size) && (size == currentSize);
            if (moveOkay)
            {
                currentIndex++;
                // Each step reads through the indexer, so the value is the element as it was at
                // the time of the move, boxed into currentObject.
                currentObject = collectionRef[currentIndex];
            }
            else
            {
                currentObject = null;
            }
            return moveOkay;
        }

        public void Reset()
        {
            // The position is reset before the size check, so even when the call throws because
            // Count changed, the enumerator is back before the first element.
            currentIndex = -1;
            currentObject = null;
            if (collectionRef.Count != currentSize)
            {
                throw new InvalidOperationException(GetResourceString(90278));
            }
        }

        public void Dispose()
        {
            // Clears only the position and current value; the vector and its native memory are
            // left alone.
            currentIndex = -1;
            currentObject = null;
        }
    }
    #endregion
}
