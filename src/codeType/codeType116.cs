/*
 * Builds a label code from the yyMMdd date, a fixed "3", the raw shift value and a serial padded
 * to four digits, with no prefix. GetBarcode stores the label in a field that the helpers read.
 * Example: Date 2024-03-07, ShiftNo "1" and SerialNum "5" give "240307310005".
 */
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    public class codeType116 : ICodeType
    {
        private barcodLable codeInfo;
        public string GetBarcode(barcodLable codeInfo)
        {
            this.codeInfo = codeInfo;
            string pn = getProductInfo();
            return pn;
        }


        private string getProductInfo()
        {
            StringBuilder pn = new StringBuilder();
            // Count 3 selects yyMMdd, so the code always starts with six date digits.
            string datestring = getdateString(3);
            pn.Append(datestring);
            pn.Append("3");
            // ShiftNo goes in unchanged, and a null value adds nothing.
            pn.Append(codeInfo.ShiftNo);
            Serialnum = GetSerialCode(codeInfo.SerialNum);
            pn.Append(Serialnum);
            return pn.ToString();
        }


        /// <summary>
        /// 获取时间字符串
        /// </summary>
        /// <param name="count">N位年月日格式：3：YYMMDD;4:yyyy-mm-dd;5:YYMMDDHHMM</param>
        /// <returns></returns>
        private string getdateString(int count)
        {
            // 5 gives yyMMddHHmm, 4 gives yyyy-MM-dd, and 3 or any other count gives yyMMdd.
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

        /// <summary>
        /// 自动转化流水号补全到4位
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private string GetSerialCode(string code)
        {
            // Pads with four zeros and keeps the last four characters, so "5" gives "0005" and
            // "12345" gives "2345".
            code = "0000" + code;
            code = code.Substring(code.Length - 4, 4);
            return code;
        }

        /// <summary>
        /// 获取年月日字符串
        /// </summary>
        /// <returns></returns>
        private string ConvertDate()
        {
            int year = codeInfo.Date.Year;
            int month = codeInfo.Date.Month;
            int day = codeInfo.Date.Day;
            // Each part is the enum member name for the number, and a number with no named member
            // prints as digits.
            string dateCode = ((EnYear)year).ToString() + ((EnMonth)month).ToString() + ((Endate)day).ToString();
            return dateCode;

        }

        private string date = "";
        private string Serialnum = "";
        private string CRC = "";
        private string ShiftNo = "";
    }
}
