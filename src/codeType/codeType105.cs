/*
 * Builds one label's barcode text from a barcodLable: prefix, yyMMdd date, the digit 3, shift, a
 * four-digit serial and an optional suffix, then a comma and the same serial. GetBarcode keeps the
 * label in codeInfo for getProductInfo and getdateString to read, and getProductInfo must run
 * first because it fills Serialnum, which GetBarcode appends afterwards.
 */
using System;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    /// <summary>
    /// A3.2型状态信息点
    /// </summary>
    public class codeType105 : ICodeType
    {

        private barcodLable codeInfo;
        public string GetBarcode(barcodLable codeInfo)
        {
            this.codeInfo = codeInfo;
            string pro = getProductInfo();

            return pro + "," + Serialnum;
        }


        private string getProductInfo()
        {
            System.Text.StringBuilder sbProductInfo = new System.Text.StringBuilder();

            string datestring = getdateString();

            sbProductInfo.Append(codeInfo.PreString);
            sbProductInfo.Append(datestring);
            sbProductInfo.Append("3");
            sbProductInfo.Append(codeInfo.ShiftNo);
            Serialnum = GetSerialCode(codeInfo.SerialNum);
            sbProductInfo.Append(Serialnum);


            if (!string.IsNullOrEmpty(codeInfo.EndString))
            {
                sbProductInfo.Append(codeInfo.EndString);
            }
            return sbProductInfo.ToString();
        }
        private string Serialnum = "";
        private string GetSerialCode(string code)
        {

            // Pads on the left and keeps the last four characters, so "7" gives "0007" and "12345"
            // gives "2345"; a null code gives "0000".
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
            // An unset date is replaced with the current time and stored in codeInfo.Date.
            if (codeInfo.Date == DateTime.MinValue)
            {
                codeInfo.Date = DateTime.Now;
            }



            return codeInfo.Date.ToString("yyMMdd");
        }

    }
}
