using System;
using System.Security.Cryptography;
using System.Text.RegularExpressions;


namespace Ixtador.Tools
{
    public static class SerialNumber
    {
        /// <summary>
        /// Check is license is valid
        /// </summary>
        /// <param name="key">Checksum Helper. Sum of chars modulo 5 must be equal to key</param>
        public static bool ValidateLicense(string sLic, int key)
        {
            // Rejects null, empty or shorter than 15. Only the first three groups of five
            // uppercase letters or digits, each followed by '-', are checked, and the rest is
            // free. key must be 0 to 4 to ever match.
            int nMasterValidate = 0;

            if (sLic == null || sLic == String.Empty) return false;
            if (sLic.Length < 15) return false;

            // Check 123AC-6ED5D-C2771-AC11C-84871-1 structure
            if (!Regex.Match(sLic, "^([A-Z0-9]{5}-){3}").Success) return false;

            // Validate sum
            foreach (char c in sLic) nMasterValidate += c;
            // Sums character codes, dashes included.
            return (nMasterValidate % 5) == key;
        }

        /// <summary>
        /// Appends a certain numbers of chars in
        /// given string a on every "n" chars
        /// </summary>
        private static string AppendSpecifiedStr(int length, string str, char[] newKey)
        {
            // Copies newKey in blocks of five with str between blocks. Example: length 15 with "-"
            // gives "ABCDE-FGHIJ-KLMNO" from the first 15 characters. length must be a multiple of
            // five and at most newKey.Length.
            string key = string.Empty;
            int offset = 0;

            for (int i = 0; i < length; i++)
            {
                offset = i;

                for (; offset < (5 + i); offset++)
                {
                    key += newKey[offset];
                }

                if (offset == length)
                    break;


                i = offset - 1;
                key += str;
            }

            return key;
        }

        /// <summary>
        /// Gets a new alpha numeric serial key whose sum of chars modulo 5 is equal to key
        /// 
        /// This serial key is guid like
        /// </summary>
        /// <param name="key">Checksum Helper. Sum of chars modulo 5 must be equal to key</param>
        /// <returns>new alpha numeric serial key</returns>
        public static string GetSerialKeyAlphaNumeric(SNKeyLength keyLength, int key)
        {
            string sn = string.Empty;

            // Draws new GUIDs until the sum rule holds. A key outside 0 to 4, or a length not
            // listed below, keeps it looping.
            while (!ValidateLicense(sn, key))
            {
                Guid str = Guid.NewGuid();
                // "N" gives 32 hex digits without dashes; uppercasing makes them match the
                // [A-Z0-9] check. At most 30 are used.
                string cleanKey = str.ToString("N");
                string shortKey = cleanKey;

                shortKey = shortKey.ToUpper();

                char[] newKey = shortKey.ToCharArray();
                sn = string.Empty;

                switch (keyLength)
                {
                    case SNKeyLength.SN15:
                        sn = AppendSpecifiedStr(15, "-", newKey);
                        break;

                    case SNKeyLength.SN20:
                        sn = AppendSpecifiedStr(20, "-", newKey);
                        break;

                    case SNKeyLength.SN25:
                        sn = AppendSpecifiedStr(25, "-", newKey);
                        break;

                    case SNKeyLength.SN30:
                        sn = AppendSpecifiedStr(30, "-", newKey);
                        break;
                }

            }

            return sn;
        }
    }
}
