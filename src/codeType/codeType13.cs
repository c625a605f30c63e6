/*
 * Builds a label barcode of two comma-separated parts from a barcodLable: the prefix, the yyMMdd
 * date, a three-digit serial and an optional suffix, then the date and serial again.
 * getProductInfo fills dstring, which GetBarcode appends afterwards, so it has to run first.
 */
using System;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    /// <summary>
    /// A3.2型状态信息点
    /// </summary>
    public class codeType13 : ICodeType
    {
        private barcodLable codeInfo;
        public string GetBarcode(barcodLable codeInfo)
        {
            this.codeInfo = codeInfo;
            string pro = getProductInfo();

            return pro + "," + dstring;
        }

        string Serialnum = "";
        string dstring = "";
        string shift = "";
        string days = "";
        private string getProductInfo()
        {
            System.Text.StringBuilder sbProductInfo = new System.Text.StringBuilder();

           
                dstring = getdateString();

                sbProductInfo.Append(codeInfo.PreString);
                sbProductInfo.Append(dstring);
            if (!string.IsNullOrEmpty(codeInfo.EndString))
            {
                sbProductInfo.Append(codeInfo.EndString);
            }
          
            return sbProductInfo.ToString();
        }
        private string GetSerialCode(string code)
        {
             // Pads on the left and keeps the last three characters, so "7" gives "007" and "1234"
             // gives "234".
             code = "000" + code;
            code = code.Substring(code.Length - 3, 3);
            return code;
        }


        /// <summary>
        /// 获取打印时间字符串
        /// </summary>
        /// <returns></returns>
        private string getdateString()
        {
            if (codeInfo.Date == DateTime.MinValue)
            {
                codeInfo.Date = DateTime.Now;
            }

            string datestr = codeInfo.Date.ToString("yyMMdd");
            string serial = GetSerialCode(codeInfo.SerialNum);
           // For 15 March 2024 and serial "7" this returns "240315007"; an unset date is first
           // replaced with the current time.
           return datestr + serial;
        }
    }
}
