/*
 * Builds a label code from an optional prefix, a date made of three enum member names, a fixed
 * "3", the raw shift value and a serial padded to four digits. GetBarcode stores the label in a
 * field that getProductInfo and ConvertDate read.
 */
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    public class codeType114 : ICodeType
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

            if (!string.IsNullOrEmpty(codeInfo.PreString))
            {
                pn.Append(codeInfo.PreString);
            }

            pn.Append(ConvertDate());
            pn.Append("3");
            // ShiftNo is appended unchanged, and a null value adds nothing.
            pn.Append(codeInfo.ShiftNo);
            Serialnum = GetSerialCode(codeInfo.SerialNum);
            pn.Append(Serialnum);
            return pn.ToString();
        }


        /// <summary>
        /// 自动转化流水号补全到4位
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private string GetSerialCode(string code)
        {
            // "7" becomes "0007" and "12345" becomes "2345".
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
            // Each part is the name of the EnYear, EnMonth or Endate member for the number. A
            // number with no named member prints as its digits.
            string dateCode = ((EnYear)year).ToString() + ((EnMonth)month).ToString() + ((Endate)day).ToString();
            return dateCode;

        }

        private string date = "";
        private string Serialnum = "";
        private string CRC = "";
        private string ShiftNo = "";
    }
}
