using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A <c>Dictionary&lt;uint,string&gt;</c> type held in native memory
/// <br></br> such that it can be used from managed code. 
/// <br></br><br></br>Internally labels IDs to strings.
/// </summary>

public
class ValuesById : IDisposable, IDictionary<uint, string>, ICollection<System.Collections.Generic.KeyValuePair<uint, System.String>>, IEnumerable<System.Collections.Generic.KeyValuePair<uint, System.String>>, IEnumerable
{
	private
	HandleRef swigCPtr;
	
	protected
	bool swigCMemOwn;
	
	internal 
	ValuesById(nint cPtr, bool cMemoryOwn)
		{
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
		}
	
	internal static
	HandleRef GetNativeHandle(object obj)
		{
		if (obj != null)
			{
			return ((ValuesById)obj).swigCPtr;
			}
		return new HandleRef(null, IntPtr.Zero);
		}
	
	internal static
	HandleRef ReleaseNativeHandle(object obj)
		{
		if (obj != null)
			{
			ValuesById values = (ValuesById)obj;
			// A wrapper that does not own its native data cannot hand that ownership on, so
			// releasing it is refused.
			if (!values.swigCMemOwn)
				{
				throw new ApplicationException(Resources2.StringTable.GetString(74));
				}
			HandleRef ptr = values.swigCPtr;
			// Ownership is dropped before Dispose so the native data is not freed; the caller
			// receives the raw pointer and becomes responsible for releasing it.
			values.swigCMemOwn = false;
			values.Dispose();
			return ptr;
			}
		return new HandleRef(null, IntPtr.Zero);
		}
	
	public 
	void Dispose()
		{
		Dispose(true);
		GC.SuppressFinalize(this);
		}
	
	protected 
	virtual void Dispose(bool disposing)
		{
		lock (this)
			{
			// The handle is zeroed after the first call, so repeated Dispose calls do nothing and
			// never free the native data twice.
			if (swigCPtr.Handle != IntPtr.Zero)
				{
				// Native data is freed only when this wrapper owns it; a borrowed pointer is just
				// forgotten.
				if (swigCMemOwn)
					{
					swigCMemOwn = false;
					Interop2.NativeMethods.gdKjARabVL(swigCPtr);
					}
				swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
			}
		}
	
	private 
	uint GetSize()
		{
		return Interop2.NativeMethods.mBxj0Xa6vj(swigCPtr);
		}
	
	///<returns><c>true</c> if the collection is empty</returns>
	public 
	bool empty()
		{
		return Interop2.NativeMethods.Q3JjqPMdLw(swigCPtr);
		}
	
	/// <summary>
	/// Removes all contents from the collection
	/// </summary>
	
	public 
	void Clear()
		{
		Interop2.NativeMethods.SV6jyBHrtX(swigCPtr);
		}
	
	private 
	string GetItem(uint key)
		{
		string value = Interop2.NativeMethods.d2mj27D46W(swigCPtr, key);
		// Native code records errors instead of throwing across the boundary; this check turns a
		// recorded error into a managed exception right after the call.
		if (Interop2.NativeMethods.PendingException.Pending)
			{
			throw (Exception)Interop2.NativeMethods.PendingException.yVQTFY36UT();
			}
		return value;
		}
	
	private 
	void SetItem(uint key, string value)
		{
		Interop2.NativeMethods.maUjJKVD7D(swigCPtr, key, value);
		if (Interop2.NativeMethods.PendingException.Pending)
			{
			throw (Exception)Interop2.NativeMethods.PendingException.yVQTFY36UT();
			}
		}
	
	/// <param name="key">The key for the Dictionary item to be retrieved</param>
	/// <param name="value">The value of the Dictionary Item specified by key</param>
	/// <returns>
	///	<c>true</c> if the Dictionary contains an item associated with the specified key
	/// </returns>
	
	public 
	bool TryGetValue(uint key, out string value)
		{
		// Checking first keeps a missing key from reaching the indexer, where a native error would
		// be thrown; on a miss value is null.
		if (ContainsKey(key))
			{
			value = this[key];
			return true;
			}
		value = null;
		return false;
		}
	
	/// <returns><c>true</c> if the Dictionary contains an item with the specified key</returns>
	
	public 
	bool ContainsKey(uint key)
		{
		return Interop2.NativeMethods.C54jZFlw80(swigCPtr, key);
		}
	
	#region IDictionary Implementation
	public 
	void Add(uint key, string value)
		{
		Interop2.NativeMethods.BmOjti1TJt(swigCPtr, key, value);
		if (Interop2.NativeMethods.PendingException.Pending)
			{
			throw (Exception)Interop2.NativeMethods.PendingException.yVQTFY36UT();
			}
		}
	
	///<summary>Removes the element with the supplied key from the dictionary.</summary>
	/// <param name="key">The key of the element to remove</param>
	
	public 
	bool Remove(uint key)
		{
		return Interop2.NativeMethods.aoIj7of0tr(swigCPtr, key);
		}
	
	/// <summary>
	/// Gets or sets the value associated with the specified key.
	/// </summary>
	/// <param name="key">The key of the Dictionary item</param>
	/// <returns>returns the <c>System.String</c> value assocated with the specified key</returns>
	
	public 
	string this [uint key]
	{
		get
			{
			return GetItem(key);
			}
		
		set
			{
			SetItem(key, value);
			}
	}
	
	/// <returns>An ICollection containing the keys of the dictionary</returns>
	
	public 
	ICollection<uint> Keys
	{
		get
			{
			ICollection<uint> keys = new List<uint>();
			int size = Count;
			// An empty dictionary never creates a native iterator and returns an empty list.
			if (size > 0)
				{
				// The native iterator yields exactly Count keys; it is advanced size times and
				// must be destroyed afterwards so the native side can release it.
				nint iterator = CreateIteratorBegin();
				for (int i = 0; i < size; i++)
					{
					keys.Add(GetNextKey(iterator));
					}
				DestroyIterator(iterator);
				}
			return keys;
			}
	}
	
	public 
	ICollection<string> Values
	{
		get
			{
			ICollection<string> values = new List<string>();
			foreach (System.Collections.Generic.KeyValuePair<uint, System.String> pair in this)
				{
				values.Add(pair.Value);
				}
			return values;
			}
	}
	#endregion // IDictionary Implementation
	
	#region ICollection Implementation
	/// <summary>The number of items in the Dictionary</summary>
	
	public 
	int Count
	{
		get
			{
			// The native size is unsigned and is cast to int, as ICollection requires.
			return (int)GetSize();
			}
	}
	
	
	public 
	bool IsReadOnly
	{
		get
			{
			return false;
			}
	}
	
	public 
	void Add(System.Collections.Generic.KeyValuePair<uint, System.String> item)
		{
		Add(item.Key, item.Value);
		}
	
	public 
	bool Remove(System.Collections.Generic.KeyValuePair<uint, System.String> item)
		{
		// The key is removed only when its stored value also matches, as the pair interface
		// requires.
		return Contains(item) && Remove(item.Key);
		}
	
	public 
	bool Contains(System.Collections.Generic.KeyValuePair<uint, System.String> item)
		{
		// ContainsKey is checked before the indexer, so a missing key returns false instead of
		// going through GetItem and raising a pending native error as an exception.
		if (ContainsKey(item.Key) && this[item.Key] == item.Value)
			{
			return true;
			}
		return false;
		}
	
	public 
	void CopyTo(System.Collections.Generic.KeyValuePair<uint, System.String>[] array)
		{
		CopyTo(array, 0);
		}
	
	public 
	void CopyTo(System.Collections.Generic.KeyValuePair<uint, System.String>[] array, int arrayIndex)
		{
		if (array == null)
			{
			throw new ArgumentNullException(Resources2.StringTable.GetString(198));
			}
		if (arrayIndex < 0)
			{
			throw new ArgumentOutOfRangeException(Resources2.StringTable.GetString(276), Resources2.StringTable.GetString(226));
			}
		if (array.Rank > 1)
			{
			throw new ArgumentException(Resources2.StringTable.GetString(314), Resources2.StringTable.GetString(198));
			}
		// The whole dictionary must fit from arrayIndex on; for example Count 3 into an array of
		// length 5 allows an index of at most 2.
		if (arrayIndex + Count > array.Length)
			{
			throw new ArgumentException(Resources2.StringTable.GetString(366));
			}
		// Keys are copied out first and each value is looked up separately, so every entry costs
		// one native lookup.
		IList<uint> keyList = new List<uint>(Keys);
		for (int i = 0; i < keyList.Count; i++)
			{
			uint currentKey = keyList[i];
			array.SetValue(new System.Collections.Generic.KeyValuePair<uint, System.String>(currentKey, this[currentKey]), arrayIndex + i);
			}
		}
	#endregion // ICollection Implementation
	
	#region IEnumerable Implementation
	/// <summary>
	/// Returns an enumerator that can iterate through the Dictionary&lt;uint, string&gt;.
	/// </summary>
	/// <returns>A ValuesByIdEnumerator for the contents of this Dictionary&lt;uint, string&gt;</returns>
	
	IEnumerator<System.Collections.Generic.KeyValuePair<uint, System.String>> IEnumerable<System.Collections.Generic.KeyValuePair<uint, System.String>>.GetEnumerator()
		{
		return new ValuesByIdEnumerator(this);
		}
	
	IEnumerator IEnumerable.GetEnumerator()
		{
		return new ValuesByIdEnumerator(this);
		}
	
	public 
	ValuesByIdEnumerator GetEnumerator()
		{
		return new ValuesByIdEnumerator(this);
		}
	#endregion // IEnumerable Implementation
	
	private nint CreateIteratorBegin()
		{
		return Interop2.NativeMethods.pZYjCS4WJA(swigCPtr);
		}
	
	private uint GetNextKey(nint iterator)
		{
		return Interop2.NativeMethods.iVnjRNnvK8(swigCPtr, iterator);
		}
	
	private void DestroyIterator(nint iterator)
		{
		Interop2.NativeMethods.K4oj6Z6DVH(swigCPtr, iterator);
		}
	
	public 
	sealed class ValuesByIdEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<uint, System.String>>, System.IDisposable
	{
		private ValuesById collectionRef;
		private IList<uint> keyCollection;
		private int currentIndex;
		private object currentObject;
		private int currentSize;
		
		public 
		ValuesByIdEnumerator(ValuesById collection)
			{
			collectionRef = collection;
			// Keys are snapshotted once here; values are fetched live by key in MoveNext, so a
			// value replaced through the indexer during enumeration is seen, while the key order
			// stays fixed.
			keyCollection = new List<uint>(collection.Keys);
			currentIndex = -1;
			currentObject = null;
			currentSize = collectionRef.Count;
			}
		
		
		public 
		System.Collections.Generic.KeyValuePair<uint, System.String> Current
		{
			get
				{
				// Current is valid only after a successful MoveNext: index -1 means not started,
				// and a null object means enumeration has ended.
				if (currentIndex == -1)
					{
					throw new InvalidOperationException(Resources2.StringTable.GetString(90180));
					}
				if (currentIndex > currentSize - 1)
					{
					throw new InvalidOperationException(Resources2.StringTable.GetString(90232));
					}
				if (currentObject == null)
					{
					throw new InvalidOperationException(Resources2.StringTable.GetString(90278));
					}
				return (System.Collections.Generic.KeyValuePair<uint, System.String>)currentObject;
				}
		}
		
		
		object System.Collections.IEnumerator.Current
		{
			get
				{
				return Current;
				}
		}
		
		public 
		bool MoveNext()
			{
			int size = collectionRef.Count;
			// A step succeeds only while the native count still equals the count taken at
			// construction, so any add or remove through the dictionary ends enumeration with
			// false instead of reading past a changed collection.
			bool moveOkay = (currentIndex + 1 < size) && (size == currentSize);
			if (moveOkay)
				{
				currentIndex++;
				uint currentKey = keyCollection[currentIndex];
				currentObject = new System.Collections.Generic.KeyValuePair<uint, System.String>(currentKey, collectionRef[currentKey]);
				}
			else
				{
				currentObject = null;
				}
			return moveOkay;
			}
		
		public 
		void Reset()
			{
			currentIndex = -1;
			currentObject = null;
			// The position is cleared before the size check, so even when Reset throws the
			// enumerator is already back before the first element.
			if (collectionRef.Count != currentSize)
				{
				throw new InvalidOperationException(Resources2.StringTable.GetString(90278));
				}
			}
		
		public 
		void Dispose()
			{
			currentIndex = -1;
			currentObject = null;
			}
	}
}
