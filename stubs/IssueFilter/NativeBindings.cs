// Stands in for the native side of the string list proxy (StringCollections.NativeStringList, a
// std::vector<std::string>), kept in the module's handle table like its other vectors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Interop2;

public class NativeBindings
{
    public class NativeMethods
    {
        public class PendingErrors : Interop2.NativeMethods.PendingException
        {
            public static Exception QkXHPhBYt3() => Retrieve();
        }

        static List<string> L(HandleRef h) => Vec<string>.Of(h);
        public static void EGg7uDMFKw(HandleRef h) => Handles.Free(h);
        public static void b507nRi4cV(HandleRef h) => L(h).Clear();
        public static void V7E7VpWQPc(HandleRef h, string x) => L(h).Add(x);
        public static uint XoW7h8ItYT(HandleRef h) => Vec<string>.Size(h);
        public static uint bOy7g1lxFD(HandleRef h) => Vec<string>.Capacity(h);
        public static void eFk7vIkJyA(HandleRef h, uint n) => Vec<string>.Reserve(h, n);
        public static string QU97D0BwFM(HandleRef h, int i) => Vec<string>.At(h, i);
        public static string FAV7K9Hy9G(HandleRef h, int i) => Vec<string>.At(h, i);
        public static void Lo27MtoEGX(HandleRef h, int i, string x) => Vec<string>.Set(h, i, x);
        public static void JNQ7drQHyw(HandleRef h, HandleRef v) => L(h).AddRange(L(v).ToList());
        public static IntPtr dtX7mpwypE(HandleRef h, int i, int n) => Vec<string>.Range(h, i, n);
        public static void c8j7rflEcp(HandleRef h, int i, string x) => Vec<string>.Insert(h, i, new[] { x });
        public static void Rtj7Sd88VC(HandleRef h, int i, HandleRef v) => Vec<string>.Insert(h, i, L(v).ToList());
        public static void Ewf70XTIng(HandleRef h, int i) => Vec<string>.RemoveRange(h, i, 1);
        public static void vRo7x28bsR(HandleRef h, int i, int n) => Vec<string>.RemoveRange(h, i, n);
        public static IntPtr WH57Apu7rN(string x, int n)
        {
            if (n < 0) throw new ArgumentOutOfRangeException("count");
            return Vec<string>.New(Enumerable.Repeat(x, n));
        }
        public static void dmr7NlfJ6v(HandleRef h) => L(h).TrimExcess();
        public static void HA27PqNxiJ(HandleRef h, int i, int n) => Vec<string>.Reverse(h, i, n);
        public static void aiJ7cKF0rd(HandleRef h, int i, HandleRef v) => Vec<string>.SetRange(h, i, L(v).ToList());
        public static bool eU57J3iKGR(HandleRef h, string x) => L(h).Contains(x);
        public static int DJg7ePPsPc(HandleRef h, string x) => L(h).IndexOf(x);
        public static int e8U7C30H2o(HandleRef h, string x) => L(h).LastIndexOf(x);
        public static bool PWT7E01diq(HandleRef h, string x) => L(h).Remove(x);
    }
}
