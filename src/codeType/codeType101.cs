/*
 * Builds a production code from a barcodLable. GetBarcode stores the label in a field, and
 * getProductInfo then picks a layout by PrintType. Both layouts join a yyMMdd date, the literal
 * "000", a shift number and a three-digit serial. Type "2" puts "T" in front, type "3" returns the
 * plain digits, and any other type gives an empty string.
 */
using System;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    public class codeType101 : ICodeType
    {
        /// <summary>
        /// GetBarcode sets this before any helper runs, and every private method reads the label
        /// through it.
        /// </summary>
        barcodLable codeInfo;

        private string Serialnum = "";
        private string date = "";
        private string PreString = "";

        private string MidString = "";

        private string EndString = "";

        private string BarCode = "";

        public string GetBarcode(barcodLable codeInfo)
        {
            this.codeInfo = codeInfo;
            string barcode =getProductInfo();
            return barcode;
        }

        private string getProductInfo()
        {
            // Type "2" also keeps copies of the date, the prefix, the suffix and the result in
            // fields, but only MidString reaches the return value.
            if (codeInfo.PrintType == "2")
            {

                StringBuilder sb = new StringBuilder();
                date = getdateString();
                PreString = codeInfo.PreString;
                sb.Append(date);
                sb.Append("000");
                sb.Append(shiftNum());
                Serialnum = GetSerialCode(codeInfo.SerialNum);
                sb.Append(Serialnum);

              // Example: Date 2024-03-05, no matching shift and SerialNum "42" give "240305" +
              // "000" + "7" + "042", so the result is "T2403050007042".
              MidString = "T"+  sb.ToString();
                EndString = codeInfo.EndString;
                 BarCode = MidString;
                return BarCode;
            }
            else if (codeInfo.PrintType == "3")
            {
                StringBuilder sb = new StringBuilder();
                date = getdateString();
                sb.Append(date);
                sb.Append("000");
                sb.Append(shiftNum());
                Serialnum = GetSerialCode(codeInfo.SerialNum);
                sb.Append(Serialnum);
                return sb.ToString();
            }
            return "";
        }

        /// <summary>
        /// 获取3位顺序编号
        /// </summary>
        private string GetSerialCode(string code)
        {
            // Pads the code, then keeps the last three characters: "42" becomes "00042" and then
            // "042", and "1234" becomes "0001234" and then "234". A null code joins as empty and
            // gives "000".
            code = "000" + code;
            code = code.Substring(code.Length - 3, 3);
            return code;
        }


        private string getdateString()
        {
            // An unset date (DateTime.MinValue) is replaced with the current time and stored back
            // on the label.
            if (codeInfo.Date == DateTime.MinValue)
            {
                codeInfo.Date = DateTime.Now;
            }
            return codeInfo.Date.ToString("yyMMdd");
        }

        private string shiftNum()
        {
            // "7" is kept when no ENShift member name equals codeInfo.ShiftNo. Otherwise the
            // numeric value of the matching member is returned as text.
            string ShiftNo = "7";
            foreach (ENShift item in Enum.GetValues(typeof(ENShift)))
            {

                if (item.ToString() == codeInfo.ShiftNo)
                {
                    ShiftNo = ((int)item).ToString();
                }
            }
            return ShiftNo;

        }
    }
}
