/*
 * Returns the label's prefix followed by its suffix, leaving out either one when it is null or
 * empty, so a label with neither gives an empty string. GetBarcode stores the label in a field
 * before building the text, and getProductInfo reads PreString and EndString from that field. The
 * other private helpers provide day-of-year, serial-padding, date and check-character encodings
 * that read the same stored label.
 */
using System;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    public class codeType113 : ICodeType
    {
        private barcodLable codeInfo;
        /// <summary>
        /// Example: PreString "AB" and EndString "99" give "AB99". A null PreString with EndString
        /// "99" gives "99".
        /// </summary>
        public string GetBarcode(barcodLable codeInfo)
        {
            // Set first because getProductInfo and the other helpers read the label from this
            // field.
            this.codeInfo = codeInfo;
            string pn = getProductInfo();
            return pn;
        }


        private string getProductInfo()
        {
            StringBuilder pn = new StringBuilder();

            // The prefix is appended only when it has at least one character.
            if (!string.IsNullOrEmpty(codeInfo.PreString))
            {
                pn.Append(codeInfo.PreString);
            }

            // The suffix is appended after the prefix under the same non-empty rule, so the order
            // is always prefix then suffix.
            if (!string.IsNullOrEmpty(codeInfo.EndString))
            {
                pn.Append(codeInfo.EndString);
            }

            return pn.ToString();
        }

        /// <summary>
        /// 当前日期为当年第N天
        /// </summary>
        /// <returns></returns>
        private string GetNowDate()
        {
            // Starts empty so the catch branch returns an empty day number when the calculation
            // throws.
            string days = "";
            DateTime now;
            now = new DateTime();

            #region 判断时间是否正常
            try
            {
                now = codeInfo.Date;
                int nowYear = now.Year;
                DateTime yearFirstDay = new DateTime(nowYear, 1, 1);
                // Whole days between 1 January and the label date, plus 1. Example: 2023-12-31
                // gives 364 + 1 = 365, and 2023-01-01 gives 1.
                int dayCount = (now.Date - yearFirstDay.Date).Days + 1;
                // Left-pads with zeros to three digits, so day 5 becomes "005".
                days = dayCount.ToString().PadLeft(3, '0');
                return days;
            }
            catch (Exception)
            {
                return days;
            }
            #endregion
        }

        /// <summary>
        /// 自动转化流水号补全到4位
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private string GetSerialCode(string code)
        {
            // Pads with four zeros and keeps the last four characters. "42" becomes "0042",
            // "98765" becomes "8765", and a null code gives "0000".
            code = "0000" + code;
            code = code.Substring(code.Length - 4, 4);
            return code;
        }

        /// <summary>
        /// 转化成IIM 2003 E13050020700-进行编码
        /// 2013年1月5号
        /// </summary>
        /// <returns></returns>
        private string GetDatestring()
        {
            int year = codeInfo.Date.Year;
            int month = codeInfo.Date.Month;
            int day = codeInfo.Date.Day;
            // Year character from ConvertToString, month as the EnMonth member name, then the
            // GetEncodeDate day character. A year outside 2022 to 2050 adds nothing.
            string dateCode = ConvertToString(year) + ((EnMonth)month).ToString() + GetEncodeDate(day);
            return dateCode;

        }

        /// <summary>
        /// 获取时间字符串
        /// </summary>
        /// <param name="count">N位年月日格式：3：YYMMDD;4:yyyy-mm-dd;5:YYMMDDHHMM</param>
        /// <returns></returns>
        private string getdateString(int count)
        {
            // 5 gives yyMMddHHmm, 4 gives yyyy-MM-dd, and 3 or any other count gives yyMMdd.
            // Example: 2023-12-31 gives "231231" for count 3.
            if (count == 5)
            {
                return codeInfo.Date.ToString("yyMMddHHmm");
            }
            else if (count == 3)
            {
                return codeInfo.Date.ToString("yyMMdd");
            }
            else if (count == 4)
            {
                return codeInfo.Date.ToString("yyyy-MM-dd");
            }
            else
            {
                return codeInfo.Date.ToString("yyMMdd");
            }


        }

        private string shiftNum()
        {
            // Default returned when no ENShift member name matches codeInfo.ShiftNo.
            string shift = "7";
            foreach (ENShift ei in System.Enum.GetValues(typeof(ENShift)))
            {
                // Case-sensitive name comparison. A match returns the member's numeric value as
                // text.
                if (ei.ToString() == codeInfo.ShiftNo)
                {
                    shift = ((int)ei).ToString();
                }
            }
            return shift;
        }


        /// <summary>
        /// 年份转化为字符
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        private string ConvertToString(int year)
        {
            // 2022 to 2050 each map to one character, for example 2035 gives "S". Letters I, O, Q,
            // U and Z are not used, and years outside the range return "".
            string yearStr = "";
            switch (year)
            {
                case 2022:
                    yearStr = "C";
                    break;
                case 2023:
                    yearStr = "D";
                    break;
                case 2024:
                    yearStr = "E";
                    break;
                case 2025:
                    yearStr = "F";
                    break;
                case 2026:
                    yearStr = "G";
                    break;
                case 2027:
                    yearStr = "H";
                    break;
                case 2028:
                    yearStr = "J";
                    break;
                case 2029:
                    yearStr = "K";
                    break;
                case 2030:
                    yearStr = "L";
                    break;
                case 2031:
                    yearStr = "M";
                    break;
                case 2032:
                    yearStr = "N";
                    break;
                case 2033:
                    yearStr = "P";
                    break;
                case 2034:
                    yearStr = "R";
                    break;
                case 2035:
                    yearStr = "S";
                    break;
                case 2036:
                    yearStr = "T";
                    break;
                case 2037:
                    yearStr = "V";
                    break;
                case 2038:
                    yearStr = "W";
                    break;
                case 2039:
                    yearStr = "X";
                    break;
                case 2040:
                    yearStr = "Y";
                    break;
                case 2041:
                    yearStr = "1";
                    break;
                case 2042:
                    yearStr = "2";
                    break;
                case 2043:
                    yearStr = "3";
                    break;
                case 2044:
                    yearStr = "4";
                    break;
                case 2045:
                    yearStr = "5";
                    break;
                case 2046:
                    yearStr = "6";
                    break;
                case 2047:
                    yearStr = "7";
                    break;
                case 2048:
                    yearStr = "8";
                    break;
                case 2049:
                    yearStr = "9";
                    break;
                case 2050:
                    yearStr = "A";
                    break;
            }
            return yearStr;
        }

        /// <summary>
        /// 获取年月日字符串
        /// </summary>
        /// <returns></returns>
        private string ConvertDate()
        {
            int year = codeInfo.Date.Year;
            int month = codeInfo.Date.Month;
            // The day is always two digits, so 5 becomes "05". Year and month are EnYear and
            // EnMonth member names.
            string day = codeInfo.Date.ToString("dd");
            string dateCode = ((EnYear)year).ToString() + ((EnMonth)month).ToString() + day;
            return dateCode;

        }

        private string GetEncodeDate(int day)
        {
            // Days 1 to 9 return their digit, and 10 to 30 return the Endate name, so 30 gives
            // "Y". 31 has no Endate member and returns "0" to keep the day one character long.
            if (day > 9)
            {
                if (day == 31)
                {
                    return "0";
                }
                else
                {
                    return ((Endate)day).ToString();
                }
            }
            else
            {
                return day.ToString();
            }
        }


        private string CheckCode(string checkcodeStr)
        {
            // Sums StringToNum over every character and reduces modulo 32. Example: "10" sums 1 +
            // 0 = 1, which gives "1". An empty string sums to 0 and gives "0".
            int total = 0;
            int i;
            string backValue;
            foreach (char s in checkcodeStr)
            {
                int num = StringToNum(s.ToString());
                total = total + num;
            }
            i = total % 32;
            backValue = NumToString(i);
            return backValue;
        }

        private int StringToNum(string str)
        {
            // "0" to "9" give 0 to 9 and "A" to "Z" give 10 to 35. Any other text counts as 0, so
            // lower-case input adds nothing to the check sum.
            int Num = 0;
            switch (str)
            {
                case "0":
                    Num = 0;
                    break;
                case "1":
                    Num = 1;
                    break;
                case "2":
                    Num = 2;
                    break;
                case "3":
                    Num = 3;
                    break;
                case "4":
                    Num = 4;
                    break;
                case "5":
                    Num = 5;
                    break;
                case "6":
                    Num = 6;
                    break;
                case "7":
                    Num = 7;
                    break;
                case "8":
                    Num = 8;
                    break;
                case "9":
                    Num = 9;
                    break;
                case "A":
                    Num = 10;
                    break;
                case "B":
                    Num = 11;
                    break;
                case "C":
                    Num = 12;
                    break;
                case "D":
                    Num = 13;
                    break;
                case "E":
                    Num = 14;
                    break;
                case "F":
                    Num = 15;
                    break;
                case "G":
                    Num = 16;
                    break;
                case "H":
                    Num = 17;
                    break;
                case "I":
                    Num = 18;
                    break;
                case "J":
                    Num = 19;
                    break;
                case "K":
                    Num = 20;
                    break;
                case "L":
                    Num = 21;
                    break;
                case "M":
                    Num = 22;
                    break;
                case "N":
                    Num = 23;
                    break;
                case "O":
                    Num = 24;
                    break;
                case "P":
                    Num = 25;
                    break;
                case "Q":
                    Num = 26;
                    break;
                case "R":
                    Num = 27;
                    break;
                case "S":
                    Num = 28;
                    break;
                case "T":
                    Num = 29;
                    break;
                case "U":
                    Num = 30;
                    break;
                case "V":
                    Num = 31;
                    break;
                case "W":
                    Num = 32;
                    break;
                case "X":
                    Num = 33;
                    break;
                case "Y":
                    Num = 34;
                    break;
                case "Z":
                    Num = 35;
                    break;

                default:
                    break;
            }
            return Num;
        }

        private string NumToString(int num)
        {
            // Turns 0 to 31 into digits and letters without I, O, Q and Z, so 31 gives "Y".
            // Out-of-range numbers give "".
            string codestr = "";
            switch (num)
            {
                case 0:
                    codestr = "0";
                    break;
                case 1:
                    codestr = "1";
                    break;
                case 2:
                    codestr = "2";
                    break;
                case 3:
                    codestr = "3";
                    break;
                case 4:
                    codestr = "4";
                    break;
                case 5:
                    codestr = "5";
                    break;
                case 6:
                    codestr = "6";
                    break;
                case 7:
                    codestr = "7";
                    break;
                case 8:
                    codestr = "8";
                    break;
                case 9:
                    codestr = "9";
                    break;
                case 10:
                    codestr = "A";
                    break;
                case 11:
                    codestr = "B";
                    break;
                case 12:
                    codestr = "C";
                    break;
                case 13:
                    codestr = "D";
                    break;
                case 14:
                    codestr = "E";
                    break;
                case 15:
                    codestr = "F";
                    break;
                case 16:
                    codestr = "G";
                    break;
                case 17:
                    codestr = "H";
                    break;
                case 18:
                    codestr = "J";
                    break;
                case 19:
                    codestr = "K";
                    break;
                case 20:
                    codestr = "L";
                    break;
                case 21:
                    codestr = "M";
                    break;
                case 22:
                    codestr = "N";
                    break;
                case 23:
                    codestr = "P";
                    break;
                case 24:
                    codestr = "R";
                    break;
                case 25:
                    codestr = "S";
                    break;
                case 26:
                    codestr = "T";
                    break;
                case 27:
                    codestr = "U";
                    break;
                case 28:
                    codestr = "V";
                    break;
                case 29:
                    codestr = "W";
                    break;
                case 30:
                    codestr = "X";
                    break;
                case 31:
                    codestr = "Y";
                    break;

                default:
                    break;
            }
            return codestr;
        }

        private string date = "";
        private string Serialnum = "";
        private string CRC = "";
        private string ShiftNo = "";

        /// <summary>
        /// Names day numbers 10 to 30 with 21 letters that skip I, O, Q, U and Z. Day 31 has no
        /// member.
        /// </summary>
        public enum Endate
        {
            A = 10, B, C, D, E, F, G, H, J, K, L, M, N, P, R, S, T, V, W, X, Y
        }
    }
}
