/*
 * Runs a 16-bit rolling state over characters or bytes and adds each derived value to a 64-bit
 * sum. Reset seeds the state, the Update methods feed input, and GetTotal returns the sum.
 */
using System.Runtime.CompilerServices;
using App.Startup;

namespace Checksums
{
    internal partial class Checksum16
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            this.sum = 0UL;
            this.r = 44554;
            this.c1 = 41734;
            this.c2 = 11609;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(char c)
        {
            // Shift binds tighter than XOR, so the input is mixed with the high byte of r. For
            // example, r = 0x1200 and c = 65 give b = 65 ^ 18 = 83.
            char b = (char)(c ^ this.r >> 8);
            // The product wraps to 16 bits. Only b reaches the sum; r just feeds the next step.
            this.r = (ushort)((b + this.r) * this.c1 + this.c2);
            this.sum += b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateWords(byte[] data, int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Reads only even-indexed bytes, so for a positive count data needs at least 2 *
                // count - 1 elements.
                this.Update((char)data[i * 2]);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateBytes(byte[] data, int count)
        {
            for (int i = 0; i < count; i++)
            {
                this.Update((char)data[i]);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ulong GetTotal()
        {
            return this.sum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Checksum16()
        {
            Checksum16.EnsureInitialized();
            Checksum16.InitializeInstance(this);
        }

        private ushort r;

        private ushort c1;

        private ushort c2;

        private ulong sum;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            StartupHelper.WarmUp();
        }
    }
}
