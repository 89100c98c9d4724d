using System;
using System.Text;

namespace Codec
{
    internal partial class HexCodec
    {
        /// <summary>
        /// Keys into the string table read through GetResourceString.
        /// </summary>
        private const int ChecksumFormatId = 41930;
        private const int SeedPlaceholderId = 17854;
        private const int OddLengthMessageId = 41946;
        private const int ByteFormatId = 42050;

        public HexCodec()
        {
            InitializeRuntime();
            InitializeHexCodecInstance(this);
        }

        public static string SealPayload(object value)
        {
            string text = (string)value;
            // The seed is drawn from 32 to 126, because the upper bound of Random.Next is
            // exclusive, so it always fits in the one byte that stores it.
            int seed = new Random().Next(32, 127);
            long key = seed;

            Checksums.Checksum16 checksum = new Checksums.Checksum16();
            checksum.Reset();
            // The checksum covers the UTF-16 bytes of the original text only, and its word count
            // is the number of characters.
            checksum.UpdateWords(EncodeUtf16(text), text.Length);
            ulong total = checksum.GetTotal();

            text = text + string.Format(GetResourceString(ChecksumFormatId), (object)total);
            // UnsealPayload reads the last seven characters as six hex checksum digits plus one
            // slot, so the two texts appended here must keep that layout.
            text = text + GetResourceString(SeedPlaceholderId);

            byte[] source = EncodeUtf16(text);
            byte[] result = EncodeUtf16(text);
            // The seed goes into the low byte of the last character. The loop below stops before
            // that character, so the seed survives unmasked for unsealing.
            result[text.Length * 2 - 2] = (byte)seed;

            // Each step computes key = (key * 13 + 31) & 255 and XORs its low five bits into a
            // byte. For seed 32 the key becomes 191, giving mask 31, and then 210, giving mask 18.
            for (int i = 0; i < text.Length - 1; i++)
            {
                key *= 13L;
                key += 31L;
                key &= 255L;
                // Only the low byte of each character is masked, and the high byte passes through
                // unchanged.
                int current = source[i * 2];
                current ^= (int)(key & 31L);
                result[i * 2] = (byte)current;
            }

            return DecodeUtf16(result);
        }

        public static string UnsealPayload(object value)
        {
            bool valid = false;
            string result = "";
            long key = 0L;

            try
            {
                string text = (string)value;
                byte[] data = EncodeUtf16(text);
                // This recovers the seed from the low byte of the last character. A short or empty
                // input throws here and ends as "".
                key = data[text.Length * 2 - 2];

                // The same seed gives the same mask sequence, and XOR undoes itself, so this loop
                // reverses the one in SealPayload.
                for (int i = 0; i < text.Length - 1; i++)
                {
                    key *= 13L;
                    key += 31L;
                    key &= 255L;
                    int current = data[i * 2];
                    current ^= (int)(key & 31L);
                    data[i * 2] = (byte)current;
                }

                result = DecodeUtf16(data);
                uint expected = Convert.ToUInt32(result.Substring(result.Length - 7, 6), 16);
                // Drops the six checksum characters and the seed character.
                result = result.Substring(0, result.Length - 7);

                Checksums.Checksum16 checksum = new Checksums.Checksum16();
                checksum.Reset();
                checksum.UpdateWords(EncodeUtf16(result), result.Length);
                if (checksum.GetTotal() == expected)
                {
                    valid = true;
                }
            }
            catch (Exception)
            {
                // Any failure returns "", which a caller cannot tell apart from a validly sealed
                // empty string.
                valid = false;
            }

            if (!valid)
            {
                return "";
            }
            return result;
        }

        public static string SignPayload(object value)
        {
            int seed = new Random().Next(32, 127);
            long key = seed;

            // This variant works on UTF-8 bytes instead of characters, and its output is hex text.
            byte[] data = Encoding.UTF8.GetBytes((string)value);

            Checksums.Checksum16 checksum = new Checksums.Checksum16();
            checksum.Reset();
            checksum.UpdateBytes(data, data.Length);
            ulong total = checksum.GetTotal();

            string checksumText = string.Format(GetResourceString(ChecksumFormatId), (object)total);
            byte[] checksumBytes = Encoding.UTF8.GetBytes(checksumText);

            // The seven extra bytes hold six checksum bytes followed by the seed byte. Array.Copy
            // throws if the checksum text yields fewer than six bytes.
            Array.Resize<byte>(ref data, data.Length + 7);
            Array.Copy(checksumBytes, 0, data, data.Length - 7, 6);
            data[data.Length - 1] = (byte)seed;

            for (int i = 0; i < data.Length - 1; i++)
            {
                key *= 13L;
                key += 31L;
                key &= 255L;
                int current = data[i];
                current ^= (int)(key & 31L);
                data[i] = (byte)current;
            }

            // VerifyPayload parses this with ParseHex, so each byte must come out as exactly two
            // hex characters.
            return FormatHex(data);
        }

        public static string VerifyPayload(object value)
        {
            bool valid = false;
            string result = "";
            long key = 0L;

            try
            {
                byte[] data = ParseHex((string)value);
                // The seed is the final byte, which the signing loop left unmasked.
                key = data[data.Length - 1];

                for (int i = 0; i < data.Length - 1; i++)
                {
                    key *= 13L;
                    key += 31L;
                    key &= 255L;
                    int current = data[i];
                    current ^= (int)(key & 31L);
                    data[i] = (byte)current;
                }

                result = Encoding.UTF8.GetString(data);
                // This assumes the trailing seven bytes decode to one character each.
                uint expected = Convert.ToUInt32(result.Substring(result.Length - 7, 6), 16);
                result = result.Substring(0, result.Length - 7);

                Checksums.Checksum16 checksum = new Checksums.Checksum16();
                checksum.Reset();
                // Sums the raw payload bytes, as SignPayload did before appending its trailer.
                checksum.UpdateBytes(data, data.Length - 7);
                if (checksum.GetTotal() == expected)
                {
                    valid = true;
                }
            }
            catch (Exception)
            {
                valid = false;
            }

            if (!valid)
            {
                return "";
            }
            return result;
        }

        private static byte[] EncodeUtf16(string text)
        {
            byte[] bytes = new byte[text.Length * 2];
            for (int i = 0; i < text.Length; i++)
            {
                char current = text[i];
                bytes[i * 2] = (byte)(current & 255);
                // Little-endian order: the low byte comes first, then the high byte.
                bytes[i * 2 + 1] = (byte)((current & 65280) >> 8);
            }
            return bytes;
        }

        private static string DecodeUtf16(byte[] bytes)
        {
            char[] chars = new char[bytes.Length / 2];
            for (int i = 0; i < chars.Length; i++)
            {
                // Rebuilds each character as low + high * 256. An odd trailing byte is ignored.
                chars[i] = (char)(bytes[i * 2] + (bytes[i * 2 + 1] << 8));
            }
            return new string(chars);
        }

        private static byte[] ParseHex(string text)
        {
            if (text.Length % 2 == 1)
            {
                // Hex needs two characters per byte, so an odd length cannot be parsed.
                throw new Exception(GetResourceString(OddLengthMessageId));
            }

            byte[] bytes = new byte[text.Length >> 1];
            for (int i = 0; i < text.Length >> 1; i++)
            {
                // The first character of each pair is the high nibble, so "4F" gives 4 * 16 + 15 =
                // 79.
                bytes[i] = (byte)((HexNibbleValue(text[i << 1]) << 4) + HexNibbleValue(text[(i << 1) + 1]));
            }
            return bytes;
        }

        private static string FormatHex(byte[] bytes)
        {
            StringBuilder builder = new StringBuilder(bytes.Length);
            for (int i = 0; i < bytes.Length; i++)
            {
                builder.AppendFormat(GetResourceString(ByteFormatId), (object)bytes[i]);
            }
            return builder.ToString();
        }

        internal static int HexNibbleValue(char c)
        {
            // Digits '0' to '9' subtract 48. Anything from ':' upward subtracts 55, so 'A' gives
            // 10 and 'F' gives 15.
            return c - (c < ':' ? 48 : 55);
        }

        internal static string GetResourceString(int id)
        {
            return (string)Resources2.StringTable.GetString(id);
        }

        internal static void InitializeRuntime()
        {
            App.Startup.StartupHelper.WarmUp();
        }
    }
}
