/*
 * Builds a label barcode from a barcodLable as two comma-separated parts: when PrintType is "2",
 * the prefix followed by the yyMMdd date, otherwise nothing; then the yyMMdd date again.
 * GetBarcode stores the label in codeInfo, where getProductInfo and the date helpers read it. The
 * class also provides a one-symbol-per-field date encoding, built by GetDatestring from
 * ConvertToString, GetMonth and GetEncodeDate, and a four-digit serial padder.
 */
using System;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    /// <summary>
    /// A3.2型状态信息点
    /// </summary>
    public class codeType107 : ICodeType
    {
        /// <summary>
        /// Gives each day from 10 to 31 a one-letter name, skipping I, O, Q and U, so casting a day
        /// and calling ToString yields that letter; day 25, for instance, becomes S.
        /// </summary>
        public enum Endate
        {
            A = 10,
            B = 11,
            C = 12,
            D = 13,
            E = 14,
            F = 15,
            G = 16,
            H = 17,
            J = 18,
            K = 19,
            L = 20,
            M = 21,
            N = 22,
            P = 23,
            R = 24,
            S = 25,
            T = 26,
            V = 27,
            W = 28,
            X = 29,
            Y = 30,
            Z=31
        }

        private barcodLable codeInfo;
        public string GetBarcode(barcodLable codeInfo)
        {
            this.codeInfo = codeInfo;
            string pro = getProductInfo();

            // getdateString stores the current time into an unset date on its first call, so this
            // later call reuses that value and both parts show the same day.
            return pro + "," + getdateString();
        }


        string date = "";
        string Serialnum = "";
        private string getProductInfo()
        {
            System.Text.StringBuilder sbProductInfo = new System.Text.StringBuilder();

            // Any other PrintType, including null, yields an empty first part, so the result
            // starts with a comma.
            if (codeInfo.PrintType == "2")
            {
                string datestring = getdateString();
                sbProductInfo.Append(codeInfo.PreString); 
                sbProductInfo.Append(datestring);
            }
            return sbProductInfo.ToString();
        }
        private string GetDatestring()
        {

            int year = codeInfo.Date.Year;
            int month = codeInfo.Date.Month;
            int day = codeInfo.Date.Day;

            // For 25 October 2024 this gives R for the year, A for the month and S for the day, so
            // "RAS".
            string dateCode = ConvertToString(year) + GetMonth(month) + GetEncodeDate(day);
            return dateCode;
        }
        /// <summary>
        /// 获取流水码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private string GetSerialCode(string code)
        {
          
                // Keeps the last four characters after left-padding, so "7" gives "0007" and
                // "12345" gives "2345".
                code = "0000" + code;
                code = code.Substring(code.Length - 4, 4);
           
            return code;
        }
        /// <summary>
        /// 获取打印时间字符串
        /// </summary>
        /// <returns></returns>
        private string getdateString()
        {
            // An unset date becomes the current time and stays in codeInfo.Date for later calls.
            if (codeInfo.Date == DateTime.MinValue)
            {
                codeInfo.Date = DateTime.Now;
            }



            return codeInfo.Date.ToString("yyMMdd");
        }
        /// <summary>
        /// Maps the year to one character, with letters up to 2030 and then digits. Years with no
        /// case give an empty string.
        /// </summary>
        private string ConvertToString(int year)
        {
            string result = "";
            switch (year)
            {
                case 2020:
                    result = "L";
                    break;
                case 2021:
                    result = "M";
                    break;
                case 2022:
                    result = "N";
                    break;
                case 2023:
                    result = "P";
                    break;
                case 2024:
                    result = "R";
                    break;
                case 2025:
                    result = "S";
                    break;
                case 2026:
                    result = "T";
                    break;
                case 2027:
                    result = "V";
                    break;
                case 2028:
                    result = "W";
                    break;
                case 2029:
                    result = "X";
                    break;
                case 2030:
                    result = "Y";
                    break;
                case 2031:
                    result = "1";
                    break;
                case 2032:
                    result = "2";
                    break;
                case 2033:
                    result = "3";
                    break;
                case 2034:
                    result = "4";
                    break;
                case 2035:
                    result = "5";
                    break;
                case 2036:
                    result = "6";
                    break;
                case 2037:
                    result = "7";
                    break;
                case 2038:
                    result = "8";
                    break;
                case 2039:
                    result = "9";
                    break;
                case 2040:
                    result = "A";
                    break;
                default:

                    break;
            }
            return result;
        }

        /// <summary>
        /// 编码月
        /// </summary>
        /// <param name="month"></param>
        /// <returns></returns>
        public static string GetMonth(int month)
        {
            // Months 1 to 9 print as one digit and 10 to 12 as A, B and C.
            if (month < 10)
            {
                return month.ToString();
            
            }
            string result = "";
            switch (month)
            {
                case 10:
                    result = "A";
                    break;
                case 11:
                    result = "B";
                    break;
                case 12:
                    result = "C";
                    break;
            }
            return result;
        }
        /// <summary>
        /// 编码日
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        public static string GetEncodeDate(int day)
        {
            // Days 1 to 9 print as their digit; 10 to 31 all have an Endate member, so every
            // calendar day gives one character, for example 31 gives Z.
            if (day > 9)
            {
                return ((Endate)day).ToString();
            }
            return day.ToString();
        
        }
    }
}
