// Stands in for the native side of the issue-filter and IDS module (BCFMCore.dll): the P/Invoke class
// that the module's SWIG proxies call (NativeMethods / Interop2.NativeMethods), implemented in C# over
// managed objects kept in a handle table.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop2
{
    internal static class Handles
    {
        static readonly Dictionary<IntPtr, object> table = new Dictionary<IntPtr, object>();
        static long next;

        internal static IntPtr New(object o)
        {
            lock (table) { IntPtr h = new IntPtr(next += 16); table[h] = o; return h; }
        }

        internal static T Get<T>(HandleRef h) where T : class
        {
            lock (table)
            {
                if (h.Handle != IntPtr.Zero && table.TryGetValue(h.Handle, out object o)) return (T)o;
            }
            throw new NullReferenceException(typeof(T).Name);
        }

        internal static void Free(HandleRef h) { lock (table) table.Remove(h.Handle); }
    }

    /// <summary>One native record of the module: an IDS model index, a specification set, a dropdown pair...</summary>
    internal class Rec
    {
        public int I; public long L; public uint U; public string S, S2; public Delegate D0, D1;
        public Rec Copy() => (Rec)MemberwiseClone();
    }

    internal static class Vec<T>
    {
        static List<T> V(HandleRef h) => Handles.Get<List<T>>(h);
        static void Check(bool ok) { if (!ok) throw new ArgumentOutOfRangeException("index"); }
        internal static IntPtr New(IEnumerable<T> items) => Handles.New(new List<T>(items));
        internal static uint Size(HandleRef h) => (uint)V(h).Count;
        internal static uint Capacity(HandleRef h) => (uint)V(h).Capacity;
        internal static void Reserve(HandleRef h, uint n) { if (V(h).Capacity < n) V(h).Capacity = (int)n; }
        internal static T At(HandleRef h, int i) { Check(i >= 0 && i < V(h).Count); return V(h)[i]; }
        internal static void Set(HandleRef h, int i, T x) { Check(i >= 0 && i < V(h).Count); V(h)[i] = x; }
        internal static List<T> Slice(HandleRef h, int i, int n) { Check(i >= 0 && n >= 0 && i + n <= V(h).Count); return V(h).GetRange(i, n); }
        internal static IntPtr Range(HandleRef h, int i, int n) => New(Slice(h, i, n));
        internal static void Insert(HandleRef h, int i, IEnumerable<T> x) { Check(i >= 0 && i <= V(h).Count); V(h).InsertRange(i, x); }
        internal static void RemoveRange(HandleRef h, int i, int n) { Check(i >= 0 && n >= 0 && i + n <= V(h).Count); V(h).RemoveRange(i, n); }
        internal static void Reverse(HandleRef h, int i, int n) { Check(i >= 0 && n >= 0 && i + n <= V(h).Count); V(h).Reverse(i, n); }
        internal static void SetRange(HandleRef h, int i, List<T> x) { Check(i >= 0 && i + x.Count <= V(h).Count); for (int k = 0; k < x.Count; k++) V(h)[i + k] = x[k]; }
        internal static List<T> Of(HandleRef h) => V(h);
    }

    public partial class NativeMethods
    {
        static NativeMethods()
        {
            // The module's Core_Common registrations run first, as the native module loads.
            RuntimeHelpers.RunClassConstructor(typeof(Bcfm.Interop.NativeModule).TypeHandle);
        }

        public class PendingException
        {
            public static bool Pending => Bcfm.Interop.NativeModule.PendingExceptions.Pending;
            public static Exception Retrieve() => Bcfm.Interop.NativeModule.PendingExceptions.TakePendingException();
            public static Exception yVQTFY36UT() => Retrieve();
        }

        public class PendingErrorState : PendingException { }

        static Rec R(HandleRef h) => Handles.Get<Rec>(h);

        // IssueIndexVector (std::vector<unsigned int>)
        internal static IntPtr new_IssueIndexVector() => Vec<uint>.New(new uint[0]);
        public static void SlIjXdB3JW(HandleRef h) => Handles.Free(h);
        public static void oQhLcavbON(HandleRef h) => Vec<uint>.Of(h).Clear();
        public static void dA0LUahTdT(HandleRef h, uint x) => Vec<uint>.Of(h).Add(x);
        public static uint xZIL9rR6OE(HandleRef h) => Vec<uint>.Size(h);
        public static uint r7BLaj8p0X(HandleRef h) => Vec<uint>.Capacity(h);
        public static void S7BLKWc5uZ(HandleRef h, uint n) => Vec<uint>.Reserve(h, n);
        public static uint jCOL1NKCNr(HandleRef h, int i) => Vec<uint>.At(h, i);
        public static uint dRpLO8bl32(HandleRef h, int i) => Vec<uint>.At(h, i);
        public static void yuYL3uZcCl(HandleRef h, int i, uint x) => Vec<uint>.Set(h, i, x);
        public static void HWLLihc9xg(HandleRef h, HandleRef v) => Vec<uint>.Of(h).AddRange(Vec<uint>.Of(v).ToList());
        public static IntPtr LqCLEvtWuX(HandleRef h, int i, int n) => Vec<uint>.Range(h, i, n);
        public static void l2CLwBfRnX(HandleRef h, int i, uint x) => Vec<uint>.Insert(h, i, new[] { x });
        public static void JGRLQ4CLDZ(HandleRef h, int i, HandleRef v) => Vec<uint>.Insert(h, i, Vec<uint>.Of(v).ToList());
        public static void ILWLTc2Qte(HandleRef h, int i) => Vec<uint>.RemoveRange(h, i, 1);
        public static void miXLoedaBD(HandleRef h, int i, int n) => Vec<uint>.RemoveRange(h, i, n);
        public static IntPtr WqyLDxc4cG(uint x, int n)
        {
            if (n < 0) throw new ArgumentOutOfRangeException("count");
            return Vec<uint>.New(Enumerable.Repeat(x, n));
        }
        public static void g9OLBDIJnn(HandleRef h) => Vec<uint>.Of(h).Reverse();
        public static void ypMLg0H20Z(HandleRef h, int i, int n) => Vec<uint>.Reverse(h, i, n);
        public static void R5vLIrZMIi(HandleRef h, int i, HandleRef v) => Vec<uint>.SetRange(h, i, Vec<uint>.Of(v).ToList());
        public static bool B6JLHqRcYS(HandleRef h, uint x) => Vec<uint>.Of(h).Contains(x);
        public static int xoFLSwcdo1(HandleRef h, uint x) => Vec<uint>.Of(h).IndexOf(x);
        public static int Ge1LzQYWFN(HandleRef h, uint x) => Vec<uint>.Of(h).LastIndexOf(x);
        public static bool HX9j4EtwEV(HandleRef h, uint x) => Vec<uint>.Of(h).Remove(x);

        // IDSModelIndex and IDSModelIndices (std::vector<IDSModelIndex>, elements held by value)
        internal static IntPtr new_IDSModelIndex(int setIndex, long specificationId) => Handles.New(new Rec { I = setIndex, L = specificationId });
        public static void IDSModelIndex_Delete(HandleRef h) => Handles.Free(h);
        public static void IDSModelIndex_SetIndex_set(HandleRef h, int v) => R(h).I = v;
        public static int IDSModelIndex_SetIndex_get(HandleRef h) => R(h).I;
        public static void IDSModelIndex_SpecificationId_set(HandleRef h, long v) => R(h).L = v;
        public static long IDSModelIndex_SpecificationId_get(HandleRef h) => R(h).L;
        public static string IDSModelIndex_ToString(HandleRef h) => IDSHtml.ElementId(R(h).I, R(h).L);
        static IntPtr CopyOf(HandleRef x) => Handles.New(R(x).Copy());
        static List<IntPtr> Copies(HandleRef v) => Vec<IntPtr>.Of(v).Select(e => CopyOf(new HandleRef(null, e))).ToList();
        internal static IntPtr new_IDSModelIndices() => Vec<IntPtr>.New(new IntPtr[0]);
        public static void delete_IDSModelIndices(HandleRef h) { Clear(h); Handles.Free(h); }
        public static void Clear(HandleRef h) { foreach (IntPtr e in Vec<IntPtr>.Of(h)) Handles.Free(new HandleRef(null, e)); Vec<IntPtr>.Of(h).Clear(); }
        public static void Add(HandleRef h, HandleRef x) => Vec<IntPtr>.Of(h).Add(CopyOf(x));
        public static uint size(HandleRef h) => Vec<IntPtr>.Size(h);
        public static uint capacity(HandleRef h) => Vec<IntPtr>.Capacity(h);
        public static void reserve(HandleRef h, uint n) => Vec<IntPtr>.Reserve(h, n);
        public static IntPtr getitemcopy(HandleRef h, int i) => CopyOf(new HandleRef(null, Vec<IntPtr>.At(h, i)));
        public static IntPtr getitem(HandleRef h, int i) => Vec<IntPtr>.At(h, i);
        public static void setitem(HandleRef h, int i, HandleRef x) { Handles.Free(new HandleRef(null, Vec<IntPtr>.At(h, i))); Vec<IntPtr>.Set(h, i, CopyOf(x)); }
        public static void AddRange(HandleRef h, HandleRef v) => Vec<IntPtr>.Of(h).AddRange(Copies(v));
        public static IntPtr GetRange(HandleRef h, int i, int n)
        {
            IntPtr r = Vec<IntPtr>.Range(h, i, n);
            HandleRef rh = new HandleRef(null, r);
            Vec<IntPtr>.SetRange(rh, 0, Copies(rh));
            return r;
        }
        public static void Insert(HandleRef h, int i, HandleRef x) => Vec<IntPtr>.Insert(h, i, new[] { CopyOf(x) });
        public static void InsertRange(HandleRef h, int i, HandleRef v) => Vec<IntPtr>.Insert(h, i, Copies(v));
        public static void RemoveAt(HandleRef h, int i) => RemoveRange(h, i, 1);
        public static void RemoveRange(HandleRef h, int i, int n)
        {
            foreach (IntPtr e in Vec<IntPtr>.Slice(h, i, n)) Handles.Free(new HandleRef(null, e));
            Vec<IntPtr>.RemoveRange(h, i, n);
        }
        public static IntPtr Repeat(HandleRef x, int n)
        {
            if (n < 0) throw new ArgumentOutOfRangeException("count");
            return Vec<IntPtr>.New(Enumerable.Range(0, n).Select(k => CopyOf(x)).ToList());
        }
        public static void Reverse__SWIG_0(HandleRef h) => Vec<IntPtr>.Of(h).Reverse();
        public static void Reverse__SWIG_1(HandleRef h, int i, int n) => Vec<IntPtr>.Reverse(h, i, n);
        public static void SetRange(HandleRef h, int i, HandleRef v)
        {
            List<IntPtr> x = Copies(v);
            Vec<IntPtr>.Of(h).GetRange(i, Math.Min(x.Count, Math.Max(0, Vec<IntPtr>.Of(h).Count - i))).ForEach(e => Handles.Free(new HandleRef(null, e)));
            Vec<IntPtr>.SetRange(h, i, x);
        }

        // IDSSpecificationSet
        internal static IntPtr new_IDSSpecificationSet() => Handles.New(new Rec { S = string.Empty, S2 = string.Empty });
        public static void delete_IDSSpecificationSet(HandleRef h) => Handles.Free(h);
        public static long IDSSpecificationSet_Id_get(HandleRef h) => R(h).L;
        public static void IDSSpecificationSet_Id_set(HandleRef h, long v) => R(h).L = v;
        public static string IDSSpecificationSet_Name_get(HandleRef h) => R(h).S;
        public static void IDSSpecificationSet_Name_set(HandleRef h, string v) => R(h).S = v;
        public static string IDSSpecificationSet_Description_get(HandleRef h) => R(h).S2;
        public static void IDSSpecificationSet_Description_set(HandleRef h, string v) => R(h).S2 = v;
        internal static void FillSpecificationSet(HandleRef h, long id, string name, string description)
        {
            Rec r = R(h);
            r.L = id; r.S = name; r.S2 = description;
        }

        // IDSToHTMLGenerator
        internal static IntPtr new_IDSToHTMLGenerator(HandleRef localization) => Handles.New(new IDSHtml(Handles.Get<LocalizationMap>(localization)));
        static IDSHtml G(HandleRef h) => Handles.Get<IDSHtml>(h);
        public static void delete_IDSToHTMLGenerator(HandleRef h) => Handles.Free(h);
        public static string IDSToHTMLGenerator_GetClassNameFor(HandleRef h, HandleRef index) => IDSHtml.ClassName(R(index).I, R(index).L);
        public static string IDSToHTMLGenerator_GetFilterStylesId(HandleRef h) => IDSHtml.FilterStylesId;
        public static string IDSToHTMLGenerator_GetSelectionStylesId(HandleRef h) => IDSHtml.SelectionStylesId;
        public static string IDSToHTMLGenerator_GetSelectionBgColor(HandleRef h) => IDSHtml.SelectionBgColor;
        public static string IDSToHTMLGenerator_GetSelectionTextColor(HandleRef h) => IDSHtml.SelectionTextColor;
        public static string IDSToHTMLGenerator_GetSelectionApplicabilityColor(HandleRef h) => IDSHtml.ApplicabilityColor;
        public static string IDSToHTMLGenerator_GetSelectionRequirementColor(HandleRef h) => IDSHtml.RequirementColor;
        public static string IDSToHTMLGenerator_GetApplicabilityClassName(HandleRef h) => IDSHtml.ApplicabilityClass;
        public static string IDSToHTMLGenerator_GetRequirementClassName(HandleRef h) => IDSHtml.RequirementClass;
        public static string IDSToHTMLGenerator_GenerateSimpleMessage(HandleRef h, string message) => G(h).SimpleMessage(message);

        // PropertyChangedArgs and PropertyChangedCallback (director: D0 is the managed override)
        internal static IntPtr new_PropertyChangedArgs(string name) => Handles.New(new Rec { S = name });
        public static void delete_PropertyChangedArgs(HandleRef h) => Handles.Free(h);
        public static string PropertyChangedArgs_PropertyChanged_get(HandleRef h) => R(h).S;
        public static void PropertyChangedArgs_PropertyChanged_set(HandleRef h, string v) => R(h).S = v;
        internal static IntPtr new_PropertyChangedCallback() => Handles.New(new Rec());
        public static void delete_PropertyChangedCallback(HandleRef h) => Handles.Free(h);
        public static void PropertyChangedCallback_OnModelPropertyChanged(HandleRef h, HandleRef args) =>
            (R(h).D0 as PropertyChangedCallback.SwigDelegatePropertyChangedCallback_0)?.Invoke(Handles.New(R(args).Copy()));
        public static void PropertyChangedCallback_OnModelPropertyChangedSwigExplicitPropertyChangedCallback(HandleRef h, HandleRef args) { }
        public static void PropertyChangedCallback_director_connect(HandleRef h, PropertyChangedCallback.SwigDelegatePropertyChangedCallback_0 d0) => R(h).D0 = d0;

        // IssueFilterCallback (director: D0 refresh, D1 analytics) and its event arguments
        internal static IntPtr new_IssueFilterCallback() => Handles.New(new Rec());
        public static void delete_IssueFilterCallback(HandleRef h) => Handles.Free(h);
        public static void IssueFilterCallback_Run(HandleRef h, HandleRef args) =>
            (R(h).D0 as IssueFilterCallback.SwigDelegateIssueFilterCallback_0)?.Invoke(Handles.New(R(args).Copy()));
        public static void IssueFilterCallback_RunSwigExplicitIssueFilterCallback(HandleRef h, HandleRef args) { }
        public static void IssueFilterCallback_TrackAnalyticsEvent(HandleRef h, HandleRef args) =>
            (R(h).D1 as IssueFilterCallback.SwigDelegateIssueFilterCallback_1)?.Invoke(Handles.New(R(args).Copy()));
        public static void IssueFilterCallback_TrackAnalyticsEventSwigExplicitIssueFilterCallback(HandleRef h, HandleRef args) { }
        public static void IssueFilterCallback_director_connect(HandleRef h, IssueFilterCallback.SwigDelegateIssueFilterCallback_0 d0, IssueFilterCallback.SwigDelegateIssueFilterCallback_1 d1)
        {
            R(h).D0 = d0;
            R(h).D1 = d1;
        }
        internal static IntPtr new_EventArgs(uint value) => Handles.New(new Rec { U = value });
        internal static uint EventArgs_get(HandleRef h) => R(h).U;
        public static uint CSharp_TrackIssueFilterAnalyticsEventArgs__analyticEvent_get(HandleRef h) => R(h).U;
        public static void CSharp_TrackIssueFilterAnalyticsEventArgs__analyticEvent_set(HandleRef h, uint v) => R(h).U = v;
        public static void CSharp_delete_TrackIssueFilterAnalyticsEventArgs(HandleRef h) => Handles.Free(h);

        // DropdownItemPair (std::pair<unsigned int, std::string>)
        internal static IntPtr new_DropdownItemPair(uint first, string second) => Handles.New(new Rec { U = first, S = second });
        public static void DropdownItemPair_Delete(HandleRef h) => Handles.Free(h);
        public static uint DropdownItemPair_first_get(HandleRef h) => R(h).U;
        public static void DropdownItemPair_first_set(HandleRef h, uint v) => R(h).U = v;
        public static string DropdownItemPair_second_get(HandleRef h) => R(h).S;
        public static void DropdownItemPair_second_set(HandleRef h, string v) => R(h).S = v;

        // ICommonRule: one rule of an issue filter (RuleType), its operator and its value list.
        internal class Rule
        {
            public RuleType Type; public ValueType ValueType; public OperatorType Operator;
            public List<KeyValuePair<uint, string>> Values = new List<KeyValuePair<uint, string>>();
        }
        static Rule Ru(HandleRef h) => Handles.Get<Rule>(h);
        public static void ICommonRule_Delete(HandleRef h) => Handles.Free(h);
        public static int ICommonRule_GetRuleType(HandleRef h) => (int)Ru(h).Type;
        public static int ICommonRule_GetValueType(HandleRef h) => (int)Ru(h).ValueType;
        public static int ICommonRule_GetOperator(HandleRef h) => (int)Ru(h).Operator;
        public static IntPtr ICommonRule_GetValues(HandleRef h) => Handles.New(Ru(h).Values);
        public static IntPtr ICommonRule_GetValueById(HandleRef h, uint id) =>
            Handles.New(new Rec { U = id, S = Ru(h).Values.FirstOrDefault(v => v.Key == id).Value });
        public static bool ICommonRule_GetIdByValue(HandleRef h, string value, HandleRef id)
        {
            foreach (KeyValuePair<uint, string> v in Ru(h).Values)
            {
                if (v.Value != value) continue;
                if (id.Handle != IntPtr.Zero) Marshal.WriteInt32(id.Handle, (int)v.Key);
                return true;
            }
            return false;
        }

        // ValuesById (std::map<unsigned int, std::string>); an iterator is a snapshot of the keys.
        static SortedDictionary<uint, string> M(HandleRef h) => Handles.Get<SortedDictionary<uint, string>>(h);
        public static void gdKjARabVL(HandleRef h) => Handles.Free(h);
        public static uint mBxj0Xa6vj(HandleRef h) => (uint)M(h).Count;
        public static bool Q3JjqPMdLw(HandleRef h) => M(h).Count == 0;
        public static void SV6jyBHrtX(HandleRef h) => M(h).Clear();
        public static string d2mj27D46W(HandleRef h, uint key)
        {
            if (!M(h).TryGetValue(key, out string v)) throw new KeyNotFoundException(key.ToString());
            return v;
        }
        public static void maUjJKVD7D(HandleRef h, uint key, string v) => M(h)[key] = v;
        public static bool C54jZFlw80(HandleRef h, uint key) => M(h).ContainsKey(key);
        public static void BmOjti1TJt(HandleRef h, uint key, string v)
        {
            if (M(h).ContainsKey(key)) throw new ArgumentException("key");
            M(h).Add(key, v);
        }
        public static bool aoIj7of0tr(HandleRef h, uint key) => M(h).Remove(key);
        public static IntPtr pZYjCS4WJA(HandleRef h) => Handles.New(new Queue<uint>(M(h).Keys));
        public static uint iVnjRNnvK8(HandleRef h, IntPtr it) => Handles.Get<Queue<uint>>(new HandleRef(null, it)).Dequeue();
        public static void K4oj6Z6DVH(HandleRef h, IntPtr it) => Handles.Free(new HandleRef(null, it));
    }
}

/// <summary>The module's P/Invoke class as the proxies outside namespace Interop2 name it.</summary>
public class NativeMethods : Interop2.NativeMethods { }
