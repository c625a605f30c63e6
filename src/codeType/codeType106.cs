/*
 * Builds a label barcode of three comma-separated parts from a barcodLable. The first part is
 * produced only when PrintType is "2": the prefix, an encoded date made of year, month and day
 * symbols, a shift digit and a three-digit serial; for any other PrintType it is empty. The second
 * part is the yyMMdd date followed by a four-digit serial, and the third is the date as
 * yyyy-MM-dd. GetBarcode stores the label in codeInfo, where getProductInfo and the date helpers
 * read it, so it has to be set before they run.
 */
using System;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    /// <summary>
    /// A3.2型状态信息点
    /// </summary>
    public class codeType106 : ICodeType
    {
        private barcodLable codeInfo;
        public string GetBarcode(barcodLable codeInfo)
        {
            this.codeInfo = codeInfo;
            string pro = getProductInfo();

            // Reads codeInfo.Date as given; for 15 March 2024 and SerialNum "12" this adds
            // ",2403150012,2024-03-15".
            return pro + "," + codeInfo.Date.ToString("yyMMdd") + GetSerialCode(codeInfo.SerialNum, 4) + "," + codeInfo.Date.ToString("yyyy-MM-dd");
        }


        string date = "";
        string Serialnum = "";
        /// <summary>
        /// Holds the last shift digit chosen by GetShiftNo; the initial "7" is replaced on each
        /// call.
        /// </summary>
        string ShiftNo = "7";
        private string getProductInfo()
        {
            System.Text.StringBuilder sbProductInfo = new System.Text.StringBuilder();

            // Any other PrintType, including null, leaves the first part empty, so the barcode
            // starts with a comma.
            if (codeInfo.PrintType == "2")
            {
                sbProductInfo.Append(codeInfo.PreString);
                // For 5 October 2024, shift "B" and serial "5" this section gives "RA5", then "8",
                // then "005".
                date = GetDatestring();
                sbProductInfo.Append(date);
                sbProductInfo.Append(GetShiftNo());
                Serialnum = GetSerialCode(codeInfo.SerialNum, 3);
                sbProductInfo.Append(Serialnum);
              
            }
            return sbProductInfo.ToString();
        }
        private string GetShiftNo()
        {
            // A gives 7, B gives 8, and any other value, including null or a lowercase letter,
            // gives 9.
            if (codeInfo.ShiftNo == "A")
            {
                ShiftNo = "7";
            }
            else if (codeInfo.ShiftNo == "B") 
            {
                ShiftNo = "8";
            }
            else 
            {
                ShiftNo = "9";
            }
            return ShiftNo;
        }
        private string GetDatestring()
        {
            int year = codeInfo.Date.Year;
            int month = codeInfo.Date.Month;
            int day = codeInfo.Date.Day;

            string dateCode = ConvertToString(year) + GetMonth(month) + GetEncodeDate(day);
            return dateCode;
        }
        /// <summary>
        /// 获取流水码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private string GetSerialCode(string code, int count)
        {
            // Counts other than 3 or 4 return the code unchanged; longer codes lose their leading
            // characters, so "1234" with count 3 becomes "234".
            if (count == 4)
            {
                code = "0000" + code;
                code = code.Substring(code.Length - 4, 4);
            }
            else if (count == 3) 
            {
                code = "000" + code;
                code = code.Substring(code.Length - 3, 3);
            }
            return code;
        }
        /// <summary>
        /// 获取打印时间字符串
        /// </summary>
        /// <returns></returns>
        private string getdateString()
        {
            // An unset date is replaced with the current time and stored in codeInfo.Date.
            if (codeInfo.Date == DateTime.MinValue)
            {
                codeInfo.Date = DateTime.Now;
            }



            return codeInfo.Date.ToString("yyMMdd");
        }
        private string ConvertToString(int year)
        {
            string result = "";
            // Covers 2020 to 2040 only, with letters through 2030, digits 1 to 9 for 2031 to 2039
            // and A for 2040; any other year gives "", which drops the year symbol from the date
            // code.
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
            // Months 1 to 9 print as their digit and 10 to 12 as A, B and C, so every DateTime
            // month gives one character.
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
            // Days 10 and up take the name of the matching EncheckCode member; when no member has
            // that value, the enum ToString yields the number in digits, giving two characters.
            if (day > 9)
            {
                return ((EncheckCode)day).ToString();
            }
            return day.ToString();

        }
    }
}
