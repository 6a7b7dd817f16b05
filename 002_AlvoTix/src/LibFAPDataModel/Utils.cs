/*
 * Bit helpers that pack eight flags into a byte and test single bits, two-byte little-endian
 * conversions, ASCII decoding, and conversions between byte arrays and dotted IP or dashed MAC
 * strings. GetIP(string) checks IPValid before splitting, so malformed text yields null. Array
 * inputs of the wrong length also yield null.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace LibFAPDataModel
{
    internal static class Utils
    {
        // costanti per utilizzare i bit
        public const byte BIT0 = 0x01;
        public const byte BIT1 = 0x02;
        public const byte BIT2 = 0x04;
        public const byte BIT3 = 0x08;
        public const byte BIT4 = 0x10;
        public const byte BIT5 = 0x20;
        public const byte BIT6 = 0x40;
        public const byte BIT7 = 0x80;

        /// <summary>
        /// pos counts from bit 0 as the lowest. IsBitSet(0x18, 3) is true and IsBitSet(0x18, 1) is
        /// false.
        /// </summary>
        public static bool IsBitSet(byte b, int pos)
        {
            return (b & (1 << pos)) != 0;
        }

        /// <summary>
        /// Each flag becomes 0 or 1 and is shifted to its position, with B0 as the lowest bit.
        /// GetByte(true, false, true) gives 0x05.
        /// </summary>
        public static byte GetByte(bool B0, bool B1 = false, bool B2 = false, bool B3 = false, bool B4 = false, bool B5 = false, bool B6 = false, bool B7 = false)
        {
            byte mybyte = 0;
            byte b0 = Convert.ToByte(B0);
            byte b1 = Convert.ToByte(B1);
            byte b2 = Convert.ToByte(B2);
            byte b3 = Convert.ToByte(B3);
            byte b4 = Convert.ToByte(B4);
            byte b5 = Convert.ToByte(B5);
            byte b6 = Convert.ToByte(B6);
            byte b7 = Convert.ToByte(B7);

            mybyte = (byte)(b0 | (b1 << 1) | (b2 << 2) | (b3 << 3) | (b4 << 4) | (b5 << 5) | (b6 << 6) | (b7 << 7));

            return mybyte;
        }

        /// <summary>
        /// Low byte comes first: 0x1234 gives {0x34, 0x12}, and LittleEndianToShort(0x34, 0x12)
        /// turns it back into 0x1234.
        /// </summary>
        public static byte[] ShortToLittleEndian(UInt16 v)
        {
            byte[] v1 = new byte[2];

            v1[0] = (byte)(v & 0x00FF);
            v1[1] = (byte)((v & 0xFF00) >> 8);

            return v1;
        }

        public static UInt16 LittleEndianToShort(byte LSB, byte MSB)
        {
            return (UInt16)((MSB << 8) | LSB);
        }

        /// <summary>
        /// Decodes a copy of the array as ASCII and removes every NUL, including ones in the
        /// middle, so {0x41, 0, 0x42} gives "AB".
        /// </summary>
        public static string GetString(byte[] ba)
        {
            byte[] barray = new byte[ba.Length];
            Array.Copy(ba, barray, barray.Length);

            string s = System.Text.Encoding.ASCII.GetString(barray);
            return s.Replace("\0", string.Empty);
        }

        // metodi per gestire il formato IP
        public static string GetNetmask(byte[] nm)
        {
            string ip = null;

            // Returns null unless exactly four bytes are given. Each byte is written in decimal.
            if (nm != null && nm.Length == 4)
            {
                ip = Convert.ToString(nm[0]) + "." + Convert.ToString(nm[1]) + "." + Convert.ToString(nm[2]) + "." + Convert.ToString(nm[3]);
            }

            return ip;
        }

        public static string GetIP(byte[] ip, bool EmptyEnabled = true)
        {
            string i = null;

            if (ip != null && ip.Length == 4)
            {
                // With EmptyEnabled false, a zero in any of the first three bytes returns null,
                // for example {192, 168, 0, 1}. The fourth byte is never checked.
                if (EmptyEnabled == true || (ip[0] != 0 && ip[1] != 0 && ip[2] != 0))
                {
                    i = Convert.ToString(ip[0]) + "." + Convert.ToString(ip[1]) + "." + Convert.ToString(ip[2]) + "." + Convert.ToString(ip[3]);
                }
            }

            return i;
        }

        public static byte[] GetIP(String ip)
        {
            byte[] i = null;

            if (IPValid(ip) == true)
            {
                try
                {
                    String[] s = ip.Split('.');
                    i = new byte[4];
                    i[0] = Convert.ToByte(s[0]);
                    i[1] = Convert.ToByte(s[1]);
                    i[2] = Convert.ToByte(s[2]);
                    i[3] = Convert.ToByte(s[3]);
                }
                catch
                {

                }
            }

            return i;
        }

        public static bool IPValid(string ip)
        {
            // The anchored pattern requires exactly four octets from 0 to 255 separated by dots. A
            // null ip makes Regex.IsMatch throw ArgumentNullException.
            bool r = Regex.IsMatch(ip, @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$");
            return r;
        }

        // metodi per gestire il formato MAC
        public static String GetMAC(byte[] mac, bool EmptyEnabled = true)
        {
            String ip = null;

            if (mac != null && mac.Length == 6)
            {
                // Bytes are written in decimal and separated by dashes, so {0, 26, 43, 60, 77, 94}
                // gives "0-26-43-60-77-94". With EmptyEnabled false, any zero byte gives null.
                if (EmptyEnabled == true || (mac[0] != 0 && mac[1] != 0 && mac[2] != 0 && mac[3] != 0 && mac[4] != 0 && mac[5] != 0))
                {
                    ip = Convert.ToString(mac[0]) + "-" + Convert.ToString(mac[1]) + "-" + Convert.ToString(mac[2]) + "-" + Convert.ToString(mac[3]) + "-" + Convert.ToString(mac[4]) + "-" + Convert.ToString(mac[5]);
                }
            }

            return ip;
        }
    }
}
