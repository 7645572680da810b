/*
 * Turns serial numbers and codes into digit strings and back by mixing in random digits at fixed
 * positions. Encrypt and Decrypt are a pair: Decrypt reads the count prefix and the fixed
 * 15-character layout that Encrypt writes. DigitalSign and DigitalSignCheck are also a pair, where
 * the check rebuilds a signature from the random values stored in it. The other methods are
 * one-way transforms, and every method is static.
 */
using System;
using System.Runtime.CompilerServices;

namespace clsNortaliaProtect
{
    public class Encryption
    {
        public static string Encrypt(string vlm)
        {
            int rand;
            string retval = "";

            // Inputs shorter than five characters get leading zeros. Only the first five are
            // mixed, and each must be a digit for Convert.ToInt16.
            if (vlm.Length < 5) vlm = vlm.PadLeft(5, '0');

            string rndstr;
            string vl;

            // הצפנת המספר הסידורי
            vl = vlm.Substring(0, 5);
            Random rndclass = new Random(DateTime.Now.Millisecond);
            // Next(1, 99999) yields 1..99998, padded below to five digits r0..r4.
            rand = rndclass.Next(1, 99999);
            rndstr = rand.ToString();
            if (rndstr.Length < 5) rndstr = rndstr.PadLeft(5, '0');

            // Builds 15 characters: r4, r0+v2, r1+v1, r2, r3+v4, r0, r1, r2+v3, r3, r4+v0, where
            // each sum is two digits. For example, r=40213 and v=12345 give 307022064006104.
            retval = rndstr[4].ToString();
            retval += ((Convert.ToInt16(rndstr[0].ToString()) + Convert.ToInt16(vl[2].ToString())).ToString()).PadLeft(2, '0');
            retval += ((Convert.ToInt16(rndstr[1].ToString()) + Convert.ToInt16(vl[1].ToString())).ToString()).PadLeft(2, '0');
            retval += rndstr[2].ToString();
            retval += ((Convert.ToInt16(rndstr[3].ToString()) + Convert.ToInt16(vl[4].ToString())).ToString()).PadLeft(2, '0');
            retval += rndstr[0].ToString();
            retval += rndstr[1].ToString();
            retval += ((Convert.ToInt16(rndstr[2].ToString()) + Convert.ToInt16(vl[3].ToString())).ToString()).PadLeft(2, '0');
            retval += rndstr[3].ToString();
            retval += ((Convert.ToInt16(rndstr[4].ToString()) + Convert.ToInt16(vl[0].ToString())).ToString()).PadLeft(2, '0');

            // Characters past the fifth are prepended one at a time, so they end up reversed, and
            // their count goes in front. "1234567" with the values above gives "276" plus the
            // core.
            for (int i = 5; i < vlm.Length; i++)
                retval = vlm[i].ToString() + retval;
            retval = ((vlm.Length - 5).ToString()) + retval;

            return retval;
        }

        public static string Decrypt(string Encrypt)
        {
            // The first character is read as one digit n, and the 15-character core starts at n+1.
            if (Encrypt.Length < 15) return "";
            int idx;
            int i2, j2, k2, l2, m2, n2, o2, p2, q2, r2;
            string vlr;


            string ez = Encrypt.Substring(Convert.ToInt16(Encrypt[0].ToString()) + 1, 15);  // הוצאת מידע

            // חישובים לפי המיקום שנמצאים הערכים

            i2 = Convert.ToInt16(ez[8].ToString()); // 9
            j2 = Convert.ToInt16(ez[9].ToString()); // 10
            k2 = Convert.ToInt16(ez[5].ToString()); // 6
            l2 = Convert.ToInt16(ez[12].ToString()); // 13
            m2 = Convert.ToInt16(ez[0].ToString()); // 1
            // The plain digits r0..r4 sit at core positions 8, 9, 5, 12 and 0. Subtracting each
            // from its two-digit sum recovers v0..v4 in order, e.g. 04 − 3 = 1.
            n2 = (Convert.ToInt16(ez.Substring(13, 2)) - m2);
            o2 = (Convert.ToInt16(ez.Substring(3, 2)) - j2);
            p2 = (Convert.ToInt16(ez.Substring(1, 2)) - i2);
            q2 = (Convert.ToInt16(ez.Substring(10, 2)) - k2);
            r2 = (Convert.ToInt16(ez.Substring(6, 2)) - l2);

            vlr = (n2.ToString()) + (o2.ToString()) + (p2.ToString()) + (q2.ToString()) + (r2.ToString());
            // Walks the prefix from index n back to 1, which undoes Encrypt's reversal of the
            // extra characters.
            for (idx = Convert.ToInt16(Encrypt[0].ToString()); idx > 0; idx--)
                vlr = vlr + Encrypt[idx].ToString();

            return vlr;
        }

        /// <param name="serial">
        /// מספר סידורי של דיסק קשיח בפורמט Hex
        /// </param>
        public static string SyncEncryptSerial(string serial)
        {
            // Swaps each adjacent pair, then appends the character at the stopping index: "ABCDE"
            // gives "BADCE". A one-character input is returned unchanged.
            string strEncyrpt = "";
            int i = 0;
            for (; i < serial.Length - 2; i += 2)
                strEncyrpt += serial[i + 1].ToString() + serial[i].ToString();
            strEncyrpt += serial[i];
            return strEncyrpt;
        }



        public static string ReturnSecretDataCode(string code_s)
        {
            // Trims the input and left-pads it to six zeros-filled characters. Positions 0..5 are
            // read as digits, and anything after the sixth is ignored.
            code_s = code_s.Trim();

            if (code_s.Length < 6)
            {
                string tmp = "";
                for (int idx = 1; idx <= (6 - code_s.Length); idx++)
                    tmp += "0";
                code_s = tmp + code_s;
            }

            int py_vl4, py_vl3, py_vl2, py_vl5, py_vl6, py_vl7;

            py_vl4 = Convert.ToInt16(code_s[0].ToString());
            py_vl3 = Convert.ToInt16(code_s[2].ToString());
            py_vl2 = Convert.ToInt16(code_s[5].ToString());
            py_vl5 = Convert.ToInt16(code_s[4].ToString());
            py_vl6 = Convert.ToInt16(code_s[1].ToString());
            py_vl7 = Convert.ToInt16(code_s[3].ToString());

            int vlx, vlx2, vlx3, vlx4, vlx5, vlx6, vlx7, vlx8, vlx9, vlx10;
            // Letters are 97 ('a') plus an offset, and digits are 48 ('0') plus a value wrapped to
            // 0..9, so the output alternates letter and digit. py_vl6 / 2 is integer division. For
            // example, "123456" gives "h6h9t4j3e5".
            vlx = py_vl4 * 2 + 5 + 97;
            vlx2 = 9 - py_vl3 + 48;
            vlx3 = py_vl3 + py_vl7 + 97;
            if (py_vl6 + 7 > 9) vlx4 = py_vl6 + 7 - 10 + 48; else vlx4 = py_vl6 + 7 + 48;
            vlx5 = py_vl2 * 2 + 7 + 97;
            if (py_vl4 + py_vl3 > 9) vlx6 = py_vl4 + py_vl3 - 10 + 48; else vlx6 = py_vl4 + py_vl3 + 48;
            vlx7 = py_vl5 + py_vl3 + py_vl6 / 2 + 97;
            vlx8 = 51;
            vlx9 = Math.Abs(py_vl2 - py_vl7) * 2 + 97;
            vlx10 = 0;

            // The fifth input digit chooses what fills the last character.
            switch (py_vl5)
            {
                case 0: vlx10 = py_vl7 + 48; break;
                case 1: vlx10 = py_vl3 + 48; break;
                case 2: vlx10 = py_vl4 + 48; break;
                case 3: vlx10 = 9 - py_vl2 + 48; break;
                case 4: vlx10 = py_vl6 + 48; break;
                case 5: vlx10 = py_vl5 + 48; break;
                case 6: vlx10 = 50; break;
                case 7: vlx10 = 9 - py_vl4 + 48; break;
                case 8: vlx10 = py_vl4 + 48; break;
                case 9: vlx10 = 53; break;
            }

            string strRetVal = "";
            strRetVal += (char)vlx;
            strRetVal += (char)vlx2;
            strRetVal += (char)vlx3;
            strRetVal += (char)vlx4;
            strRetVal += (char)vlx5;
            strRetVal += (char)vlx6;
            strRetVal += (char)vlx7;
            strRetVal += (char)vlx8;
            strRetVal += (char)vlx9;
            strRetVal += (char)vlx10;

            return strRetVal;
        }

        public static string DigitalSign(string str)
        {
            // For each character, emits |char − r|,r with r in 1..254, then cuts the trailing
            // comma; this needs a non-empty str. "A" with r=100 gives "35,100".
            string robin = "";
            int rand;
            Random rndclass = new Random(DateTime.Now.Millisecond);

            for (int i = 0; i < str.Length; i++)
            {
                rand = rndclass.Next(1, 255);
                robin += Math.Abs((str[i] - rand)).ToString();
                robin += ",";
                robin += rand.ToString();
                robin += ",";
            }

            robin = robin.Substring(0, robin.Length - 1);
            return robin;
        }

        public static bool DigitalSignCheck(string origSign, string str)
        {
            string robin = "";

            int start=0, end;
            int rand;
            // Reads every second field of origSign as r, recomputes the pairs for str, and
            // requires an exact string match. Searching from start+1 skips the first difference
            // field, and start = end then jumps past each r.
            for (int i = 0; i < str.Length; i++)
            {
                start = origSign.IndexOf(",", start + 1);
                end = origSign.IndexOf(",", start + 1);
                if (end >= 0)
                    rand = Convert.ToInt16(origSign.Substring(start + 1, end - start - 1));
                else
                    rand = Convert.ToInt16(origSign.Substring(start + 1, origSign.Length - start - 1));
                char a = str[i];
                robin += Math.Abs(str[i] - rand).ToString();
                robin += ",";
                robin += rand.ToString();
                robin += ",";
                start = end;
            }
            robin = robin.Substring(0, robin.Length - 1);
            if (robin == origSign)
                return true;
            return false;
        }

        public static string EncryptOfficeModule(string m, string s)
        {
            int rand;
            string retval = "";
            string spc1;
            // s needs at least four characters, and its last four characters and m must parse as
            // integers.
            string smd4 = s.Substring(s.Length - 4, 4);

            Random rndclass = new Random(DateTime.Now.Millisecond);
            rand = rndclass.Next(1, 99999);
            spc1 = rand.ToString();
            if (spc1.Length < 5) spc1 = spc1.PadLeft(5, '0');

            long vlh, vlp, vlfm;

            vlh = Convert.ToInt32(smd4);
            vlp = Convert.ToInt32(spc1);
            vlh += vlp;
            // Output is the digit count of last-four+r, then r as five digits, that sum, and m+r.
            // For example, s ending 1234, r=42 and m=10 give "4000421276" + "52".
            retval = vlh.ToString().Length.ToString() + spc1 + vlh;

            vlfm = Convert.ToInt32(m);
            vlfm += vlp;
            retval += vlfm.ToString();

            return retval;
        }
    }
}
