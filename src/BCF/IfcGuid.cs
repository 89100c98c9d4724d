/*
 * Converts between a .NET Guid and the 22-character base-64 text form used for IFC identifiers, in
 * both directions. The 128 bits are split into six unsigned groups: the first holds 8 bits and is
 * written as 2 characters, and each of the other five holds 24 bits and is written as 4
 * characters, since 64^4 equals 2^24. Encode and Decode turn one group into its characters and
 * back, most significant digit first. The two public methods pack and unpack the groups.
 */
using System;

namespace BCF
{
    public static class IfcGuid
    {
        /// <summary>
        /// A character's index in this alphabet is its digit value, so '0' is 0 and '$' is 63;
        /// Encode and Decode share this table.
        /// </summary>
        private static readonly char[] base64Chars =
            "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$".ToCharArray();

        /// <summary>
        /// Writes count digits of v from right to left into arr starting at index, and drops any
        /// bits above those digits; for v=65 and count=2 it writes base64Chars[1] twice, giving
        /// "11".
        /// </summary>
        private static void Encode(uint v, ref char[] arr, int index, int count)
        {
            uint x = v;
            for (int i = 0; i < count; i++)
            {
                arr[index + count - i - 1] = base64Chars[(int)(x % 64)];
                x /= 64;
            }
        }

        private static uint Decode(object arr, int index, int count)
        {
            uint res = 0;
            for (int i = 0; i < count; i++)
            {
                int value = -1;
                // Finds the digit value of one character by searching the alphabet in order.
                for (int j = 0; j < 64; j++)
                {
                    if (base64Chars[j] == ((char[])arr)[index + i])
                    {
                        value = j;
                        break;
                    }
                }
                // Accumulates most significant digit first, so "11" gives 1 and then 1*64+1=65.
                res *= 64;
                res += (uint)value;
            }
            return res;
        }

        public static Guid FromIfcGUID(string guid)
        {
            uint[] num = new uint[6];
            // A string shorter than 22 characters makes Decode index past the end of this array
            // and throw.
            char[] base64 = guid.ToCharArray();

            int pos = 0;
            int len = 2;
            for (int i = 0; i < 6; i++)
            {
                num[i] = Decode(base64, pos, len);
                pos += len;
                len = 4;
            }

            // Rebuilds the 32-bit first field from its top 8 bits and low 24 bits; for example,
            // 0x12 and 0x345678 give 0x12345678.
            uint data1 = num[0] * 16777216 + num[1];
            short data2 = (short)(num[2] / 256);
            // num[2] carries data2 and the high byte of data3, and num[3] carries data3's low byte
            // in its top byte followed by the first two bytes of data4.
            short data3 = (short)((num[2] % 256) * 256 + num[3] / 65536);
            byte[] data4 = new byte[8];
            data4[0] = Convert.ToByte(num[3] / 256 % 256);
            data4[1] = Convert.ToByte(num[3] % 256);
            data4[2] = Convert.ToByte(num[4] / 65536);
            data4[3] = Convert.ToByte(num[4] / 256 % 256);
            data4[4] = Convert.ToByte(num[4] % 256);
            data4[5] = Convert.ToByte(num[5] / 65536);
            data4[6] = Convert.ToByte(num[5] / 256 % 256);
            data4[7] = Convert.ToByte(num[5] % 256);

            return new Guid((int)data1, data2, data3, data4);
        }

        public static string ToIfcGuid(Guid guid)
        {
            uint[] num = new uint[6];

            byte[] bytes = guid.ToByteArray();

            // ToByteArray fills bytes 0 to 3 from the Guid's first field; dividing by 2^24 keeps
            // its top 8 bits for the 2-character group, and the remainder keeps the low 24 bits.
            num[0] = BitConverter.ToUInt32(bytes, 0) / 16777216;
            num[1] = BitConverter.ToUInt32(bytes, 0) % 16777216;
            num[2] = BitConverter.ToUInt16(bytes, 4) * 256u + (uint)(BitConverter.ToUInt16(bytes, 6) / 256);
            num[3] = (uint)((BitConverter.ToUInt16(bytes, 6) % 256) * 65536) + (uint)bytes[8] * 256 + bytes[9];
            num[4] = (uint)bytes[10] * 65536 + (uint)bytes[11] * 256 + (uint)bytes[12];
            num[5] = (uint)bytes[13] * 65536 + (uint)bytes[14] * 256 + (uint)bytes[15];

            char[] ifcGuid = new char[22];
            int pos = 0;
            int len = 2;

            for (int i = 0; i < 6; i++)
            {
                Encode(num[i], ref ifcGuid, pos, len);
                pos += len;
                len = 4;
            }

            return new string(ifcGuid);

        }

    }
}
