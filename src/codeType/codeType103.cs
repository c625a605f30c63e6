/*
 * Encodes a barcodLable into three comma-separated fields: product text, encoded date, and shift
 * number plus 3-digit serial. getProductInfo sets the date and serial fields that GetBarcode
 * reads, so it must run first. The date takes one character each for year, month and day. The year
 * comes from the ConvertToString table and the month and day from the static MonthAndDay helpers.
 */
using System;
using System.Text;

namespace BarTenderPrint.codeType
{
    public class codeType103:ICodeType
    {
         #region ICodeType 成员
        /// <summary>
        /// Filled by getProductInfo. They stay empty when PrintType is not "2", which leaves the
        /// date field empty and the last field as just the shift number.
        /// </summary>
        private string Serialnum = "";
        private string date = "";
        private string PreString = "";
        private string MidString = "";
        private string EndString = "";
        private string BarCode = "";


        private barcodLable codeInfo;
        /// <summary>
        /// 下传打印属性
        /// </summary>
        /// <param name="codeInfo">二维码信息</param>
        public string GetBarcode(barcodLable codeInfo)
        {
            this.codeInfo = codeInfo;
            string barInfo = getProductInfo();
            
            // shiftNum runs again here on the same label, so it returns the same digit as in the
            // product text. Example: 2024-03-05 with serial "12" gives date "735", and a last
            // field of the shift digit plus "012".
            string barcode = barInfo + "," + this.date + "," + this.shiftNum() + this.Serialnum  ;

            return barcode;
        }
        /// <summary>
        /// 得到标签格式内容
        /// </summary>
        /// <returns></returns>
        private string getProductInfo()
        {
            // Same "2" test as codeType102; other print types give an empty first field.
            if (codeInfo.PrintType == "2")
            {
                StringBuilder bd = new StringBuilder();

                //固定的头
                bd.Append("0000000");

                //厂商代码
                //头部参数，不可改变
                this.PreString = codeInfo.PreString;
                this.date = GetDatestring();
                // The product text is seven zeros, then PreString, the encoded date, the shift
                // digit and the 3-digit serial; no suffix or check character is added.
                bd.Append(codeInfo.PreString);
                bd.Append(this.date);
                bd.Append(shiftNum());//班次
                // For example, "12" becomes "012"; longer serials keep their last three
                // characters.
                this.Serialnum = GetSerialCode(codeInfo.SerialNum);//
                bd.Append(this.Serialnum);
                return bd.ToString();
            }
            else
            return "";
        }
        //获得呢序列号
        private string GetSerialCode(string code)
        {
            code = "000" + code;
            code = code.Substring(code.Length - 3, 3);
            return code;
        }
        /// <summary>
        /// 班次
        /// </summary>
        /// <returns></returns>
        private string shiftNum()
        {
            // The ENShift member whose name equals ShiftNo exactly gives its numeric value; no
            // match gives "7".
            string num = "7";
            foreach (ENShift shiftenum in Enum.GetValues(typeof(ENShift)))
            {
                if (shiftenum.ToString() == codeInfo.ShiftNo)
                {

                    num = ((int)shiftenum).ToString();
                }
            }
            return num;
        }
        /// <summary>
        /// 获得年月日
        /// </summary>
        /// <returns></returns>
        private string GetDatestring()
        {
            // Unlike codeType102, an unset Date is not replaced here, so DateTime.MinValue (year
            // 1) yields an empty year character.
            int year = codeInfo.Date.Year;
            int month = codeInfo.Date.Month;
            int day = codeInfo.Date.Day;
            // Example: 2024-03-05 gives "7" + "3" + "5" = "735". For 2024-11-20 the month is "B"
            // and the day is the name of the Endate member for 20.
            string date = ConvertToString(year) + MonthAndDay.GetMonth(month) + MonthAndDay.GetEncodeDate(day);
            return date;
        }
        /// <summary>
        /// 年份转换特殊字符
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        private string ConvertToString(int year)
        {
            string datestr = "";
            // One character per year from 2022 ("5") to 2057 ("A"); the letters I, O, Q, U and Z
            // never appear. From 2052 the sequence repeats from 2022, so years 30 apart share a
            // character, and years outside the table give "".
            switch (year)
            {
                case 2022:
                    datestr = "5";
                    break;
                case 2023:
                    datestr = "6";
                    break;
                case 2024:
                    datestr = "7";
                    break;
                case 2025:
                    datestr = "8";
                    break;
                case 2026:
                    datestr = "9";
                    break;
                case 2027:
                    datestr = "A";
                    break;
                case 2028:
                    datestr = "B";
                    break;
                case 2029:
                    datestr = "C";
                    break;
                case 2030:
                    datestr = "D";
                    break;
                case 2031:
                    datestr = "E";
                    break;
                case 2032:
                    datestr = "F";
                    break;
                case 2033:
                    datestr = "G";
                    break;
                case 2034:
                    datestr = "H";
                    break;
                case 2035:
                    datestr = "J";
                    break;
                case 2036:
                    datestr = "K";
                    break;
                case 2037:
                    datestr = "L";
                    break;
                case 2038:
                    datestr = "M";
                    break;
                case 2039:
                    datestr = "N";
                    break;
                case 2040:
                    datestr = "P";
                    break;
                case 2041:
                    datestr = "R";
                    break;
                case 2042:
                    datestr = "S";
                    break;
                case 2043:
                    datestr = "T";
                    break;
                case 2044:
                    datestr = "V";
                    break;
                case 2045:
                    datestr = "W";
                    break;
                case 2046:
                    datestr = "X";
                    break;
                case 2047:
                    datestr = "Y";
                    break;
                case 2048:
                    datestr = "1";
                    break;
                case 2049:
                    datestr = "2";
                    break;
                case 2050:
                    datestr = "3";
                    break;
                case 2051:
                    datestr = "4";
                    break;
                case 2052:
                    datestr = "5";
                    break;
                case 2053:
                    datestr = "6";
                    break;
                case 2054:
                    datestr = "7";
                    break;
                case 2055:
                    datestr = "8";
                    break;
                case 2056:
                    datestr = "9";
                    break;
                case 2057:
                    datestr = "A";
                    break;
                default:
                    break;
            }
            return datestr;
        }

        #endregion
    }
    //月日的字符串
    public static class MonthAndDay
    {
        /// <summary>
        /// Days 10–31 use the Endate member name for that number and days 1–9 are plain digits,
        /// matching the private versions in the barcode managers.
        /// </summary>
        public static string GetEncodeDate(int day)
        {
            if (day > 9)
            {
                return ((Endate)day).ToString();
            }
            else
            {
                return day.ToString();
            }
        }
        /// <summary>
        /// Months 1–9 are returned as digits and 10–12 as A, B and C; a value above 12 returns "".
        /// </summary>
        public static string GetMonth(int month)
        {
            if (month < 10)
            {
                return month.ToString();
            }
            else
            {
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

        }
    }
}
