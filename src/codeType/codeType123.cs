/*
 * Returns the same code twice, separated by a comma, for a barcodLable. The code is PreString, a
 * yyMMdd date, the literal "01", a four-digit serial and EndString. GetBarcode stores the label in
 * a field and then calls getBarCodeInfo. That method's getdateString call fills an unset date with
 * the current time before the date is formatted. The class also has helpers for the day of the
 * year, a date-plus-serial batch and a letter-coded date. The letter-coded date uses its own
 * Endate enum and year table.
 */
using System;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    public class codeType123 : ICodeType
    {
        barcodLable codeInfo;

        private string date = "";
        private string Serialnum = "";
        private string CRC = "";
        private string ShiftNo = "";//班次
        public string GetBarcode(barcodLable codeInfo)
        {
            this.codeInfo = codeInfo;
            string QrCode= getBarCodeInfo();

            // Example: PreString "Q", 2024-03-05, SerialNum "42" and EndString "-E" give
            // "Q240305010042-E,Q240305010042-E".
            return QrCode + "," + QrCode;
        }

        private string getBarCodeInfo()
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(codeInfo.PreString))
            {
                sb.Append(codeInfo.PreString);
            }
            // Also replaces an unset date with the current time and stores it back on the label.
            sb.Append(getdateString(3));
            // The fixed "01" sits between the date and the serial, so the serial always starts at
            // a known offset after the date.
            sb.Append("01");
            Serialnum = GetSerialCode(codeInfo.SerialNum, 4);
            sb.Append(Serialnum);

            if (!string.IsNullOrEmpty(codeInfo.EndString))
            {
                sb.Append(codeInfo.EndString);
            }
            return sb.ToString();
        }

        #region 日期转字符串
        /// <summary>
        /// 日期转字符串
        /// </summary>
        private string GetNowDate()
        {
            string strNowDate = "";
            DateTime dateTime;
            try
            {
                dateTime = codeInfo.Date;
                int year = dateTime.Year;//当年
                DateTime dtYearfirstDay = new DateTime(year, 1, 1);//年初第一天
                // Adds one so that January 1 is day 1. 2024-03-05 gives 65, padded to "065". An
                // exception returns "".
                int nowDayforYear = dateTime.Date.Subtract(dtYearfirstDay.Date).Days + 1;//日期计算天数
                strNowDate = nowDayforYear.ToString().PadLeft(3, '0');//一年中的第几天 999天
                return strNowDate;
            }
            catch (Exception)
            {

                return strNowDate;
            }
          
        }
        #endregion
        private string getBatchInfo()
        {
            StringBuilder sb = new StringBuilder();
            // Produces yyMMdd followed by the four-digit serial, for example "2403050042".
            sb.Append(getdateString(3));
            Serialnum = GetSerialCode(codeInfo.SerialNum, 4);
            sb.Append(Serialnum);
            return sb.ToString();
        }

        private string ConvertDate()
        {
            int year = codeInfo.Date.Year;
            int month = codeInfo.Date.Month;
            int date = codeInfo.Date.Day;
            // The year comes from ConvertToString, the month from MonthAndDay.GetMonth and the day
            // from Endate. This method does not fill an unset date, so getdateString has to run
            // first.
            string dateCode = ConvertToString(year) + MonthAndDay.GetMonth(month) + ((Endate)date).ToString();

            return dateCode;
        }

        private string getdateString(int count)
        {
            if (codeInfo.Date == DateTime.MinValue)
            {
                codeInfo.Date = DateTime.Now;
            }
            // 5 gives yyMMddHHmm, 4 gives yyyy-MM-dd, and 3 or any other count gives yyMMdd.
            if (count == 5)
            {
                return codeInfo.Date.ToString("yyMMddHHmm");

            }
            if (count == 3)
            {
                return codeInfo.Date.ToString("yyMMdd");
            }
            if (count == 4)
            {
                return codeInfo.Date.ToString("yyyy-MM-dd");
            }
            return codeInfo.Date.ToString("yyMMdd");
        }
        /// <summary>
        /// 获取指定位数的顺序编号
        /// </summary>
        private string GetSerialCode(string code, int count)
        {

            // Counts other than 4 or 5 return the code unpadded. "12345" with 4 gives "2345".
            if (count == 4)
            {
                code = "0000" + code;
                code = code.Substring(code.Length - 4, 4);
            }
            else if (count == 5)
            {
                code = "00000" + code;
                code = code.Substring(code.Length - 5, 5);
            }

            return code;
        }


        /// <summary>
        /// Day-of-month names start at 10 and rise by one per member, skipping I, O, Q and U, so Z
        /// is 31 and days 1–9 print as digits.
        /// </summary>
        public enum Endate
        {
            A = 10,
            B,
            C,
            D,
            E,
            F,
            G,
            H,
            J,
            K,
            L,
            M,
            N,
            P,
            R,
            S,
            T,
            V,
            W,
            X,
            Y,
            Z
        }

        private string ConvertToString(int year)
        {
            string ConvertToEndYears = "";
            // Maps 2020–2030 to letters (skipping O, Q and U, so 2027 is "V"), 2031–2039 to
            // "1"–"9", and 2040 to "A". Any other year returns "".
            switch (year)
            {
                case 2020:
                    ConvertToEndYears = "L";
                    break;
                case 2021:
                    ConvertToEndYears = "M";
                    break;
                case 2022:
                    ConvertToEndYears = "N";
                    break;
                case 2023:
                    ConvertToEndYears = "P";
                    break;
                case 2024:
                    ConvertToEndYears = "R";
                    break;
                case 2025:
                    ConvertToEndYears = "S";
                    break;
                case 2026:
                    ConvertToEndYears = "T";
                    break;
                case 2027:
                    ConvertToEndYears = "V";
                    break;
                case 2028:
                    ConvertToEndYears = "W";
                    break;
                case 2029:
                    ConvertToEndYears = "X";
                    break;
                case 2030:
                    ConvertToEndYears = "Y";
                    break;
                case 2031:
                    ConvertToEndYears = "1";
                    break;
                case 2032:
                    ConvertToEndYears = "2";
                    break;
                case 2033:
                    ConvertToEndYears = "3";
                    break;
                case 2034:
                    ConvertToEndYears = "4";
                    break;
                case 2035:
                    ConvertToEndYears = "5";
                    break;
                case 2036:
                    ConvertToEndYears = "6";
                    break;
                case 2037:
                    ConvertToEndYears = "7";
                    break;
                case 2038:
                    ConvertToEndYears = "8";
                    break;
                case 2039:
                    ConvertToEndYears = "9";
                    break;
                case 2040:
                    ConvertToEndYears = "A";
                    break;
                default:
                    break;

            }

            return ConvertToEndYears;
        }
    }
}
