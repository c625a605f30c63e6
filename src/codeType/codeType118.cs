/*
 * Returns "order,batch" for a barcodLable. The order code is PreString followed by a yyMMdd date
 * and a four-digit serial. The batch code, built only for PrintType "0", is yyMMdd, "C", the shift
 * text and the same serial. Example: PreString "X", 2024-03-05, shift "1" and serial "42" give
 * "X2403050042,240305C10042".
 */
using System;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
   public class codeType118 : ICodeType
    {
        /// <summary>
        /// GetBarcode sets this before either builder reads it.
        /// </summary>
        barcodLable codeInfo;

        private string date = "";
        private string Serialnum = "";
        private string CRC = "";
        private string ShiftNo = "";//班次
        public string GetBarcode(barcodLable codeInfo)
        {
            this.codeInfo = codeInfo;
            string BatchInfo = getProductInfo();

            string OrderInfo = getBarCodeInfo();


            return OrderInfo + "," + BatchInfo;
        }

        private string getBarCodeInfo()
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(codeInfo.PreString))
            {
                sb.Append(codeInfo.PreString);
            }


            // This call also fills an unset date with the current time, even when getProductInfo
            // skipped its own call for a print type other than "0".
            string date = getdateString(3);
            sb.Append(date);
            Serialnum = GetSerialCode(codeInfo.SerialNum);
            sb.Append(Serialnum);

            return sb.ToString();
        }

        private string getProductInfo()
        {
            StringBuilder sb = new StringBuilder();
            // Other print types return an empty batch part, leaving nothing after the comma.
            if (codeInfo.PrintType=="0")
            {

                string date= getdateString(3);
                sb.Append(date);
                sb.Append("C");
                sb.Append(codeInfo.ShiftNo);
                Serialnum = GetSerialCode(codeInfo.SerialNum);
                sb.Append(Serialnum);
            } 

            return sb.ToString();
        }

        private string getdateString(int count)
        {

            if (codeInfo.Date == DateTime.MinValue)
            {
                codeInfo.Date = DateTime.Now;
            }
            if (count==5)
            {
                // 5 gives yyMMddHHmm, 4 gives yyyy-MM-dd, and 3 or any other count gives yyMMdd.
                return codeInfo.Date.ToString("yyMMddHHmm");

            }
            if (count==3)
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
            // "42" becomes "0042", and longer serials keep only their last four characters.
            code = "0000" + code;
            code = code.Substring(code.Length-4, 4);
            return code;
        }



        private string ConvertDate()
        {
            int year = codeInfo.Date.Year;
            int month = codeInfo.Date.Month;
            int date = codeInfo.Date.Day;
            // Each field is cast to its enum. A number with no named member prints as digits.
            string dateCode = ((EnYear)year).ToString() + ((EnMonth)month).ToString() + ((Endate)date).ToString();
            return dateCode;
        }
    }
}
