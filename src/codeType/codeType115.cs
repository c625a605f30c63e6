/*
 * Builds a batch code from a barcodLable: a yyMMdd date, the letter "C", the label's shift text
 * and a four-digit serial. For example, 2024-03-05 with shift "2" and serial "42" gives
 * "240305C20042". GetBarcode has to store the label first, because the helpers read it from a
 * field.
 */
using System;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    public class codeType115 : ICodeType
    {
        barcodLable codeInfo;

        private string date = "";
        private string Serialnum = "";
        private string CRC = "";
        private string ShiftNo = "";
        public string GetBarcode(barcodLable codeInfo)
        {
            this.codeInfo = codeInfo;
            string barcode = getProductInfo();
            return barcode;
        }

        private string getProductInfo()
        {
            StringBuilder sb = new StringBuilder();
            string date = getdateString(3);
            sb.Append(date);
            sb.Append("C");
            sb.Append(codeInfo.ShiftNo);
            Serialnum = GetSerialCode(codeInfo.SerialNum);
            sb.Append(Serialnum);
            return sb.ToString();
        }

        /// <summary>
        /// count selects the format: 5 gives yyMMddHHmm, 4 gives yyyy-MM-dd, and 3 or any other
        /// value gives yyMMdd. An unset MinValue date is first replaced with the current time.
        /// </summary>
        private string getdateString(int count)
        {

            if (codeInfo.Date == DateTime.MinValue)
            {
                codeInfo.Date = DateTime.Now;
            }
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
        /// 获取4位顺序编号
        /// </summary>
        private string GetSerialCode(string code)
        {
            // Keeps the last four characters after padding, so "42" becomes "0042" and "12345"
            // becomes "2345".
            code = "0000" + code;
            code = code.Substring(code.Length - 4, 4);
            return code;
        }

        private string ConvertDate()
        {
            int year = codeInfo.Date.Year;
            int month = codeInfo.Date.Month;
            int date = codeInfo.Date.Day;

            // Each part is cast to an enum. A number with no named member converts to its digits
            // instead of a name.
            string dateCode = ((EnYear)year).ToString() + ((EnMonth)month).ToString() + ((Endate)date).ToString();



            return dateCode;



        }
    }
}
