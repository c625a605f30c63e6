/*
 * Returns "order,batch" for a barcodLable. The batch code is yyMMdd, "C", a shift letter from
 * getShift and a four-digit serial. The order code is PreString, a year letter from the nested
 * EnYear, MMdd, a five-digit serial, "D" and EndString. GetBarcode runs getProductInfo first, so
 * its getdateString call replaces an unset date before ConvertDate reads the year. Swapping the
 * two calls would leave ConvertDate working on DateTime.MinValue.
 */
using System;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    public class codeType119 : ICodeType
    {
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


            // Example: 2024-03-05, ShiftNo "02", SerialNum "42" and no PreString or EndString give
            // "R030500042D,240305CB0042".
            return OrderInfo + "," + BatchInfo;
        }

        private string getBarCodeInfo()
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(codeInfo.PreString))
            {
                sb.Append(codeInfo.PreString);
            }

            sb.Append(ConvertDate());
            Serialnum = GetSerialCode(codeInfo.SerialNum,5);
            sb.Append(Serialnum);

            sb.Append("D");

            if (!string.IsNullOrEmpty(codeInfo.EndString))
            {
                sb.Append(codeInfo.EndString);
            }

            return sb.ToString();
        }

        private string getProductInfo()
        {
            StringBuilder sb = new StringBuilder();
            string date = getdateString(3);
            sb.Append(date);
            sb.Append("C");
            sb.Append(getShift(codeInfo.ShiftNo));
            // Four digits here, while the order code pads the same serial to five.
            Serialnum = GetSerialCode(codeInfo.SerialNum, 4);
            sb.Append(Serialnum);



         

            return sb.ToString();
        }

        private string getShift(string shift)
        {

            string strShift = "A";
            // "01", "02" and "03" map to A, B and C. Any other value, null included, keeps the
            // default "A".
            switch (shift)
            {
                case "01":
                    strShift = "A";
                    break;
                case "02":
                    strShift = "B";
                    break;
                case "03":
                    strShift = "C";
                    break;
                default:
                    break;
            }
            return strShift;
        }

        private string ConvertDate()
        {
            int year = codeInfo.Date.Year;
            string month  = codeInfo.Date.ToString("MM");
            string date = codeInfo.Date.ToString("dd");

                // EnYear here is the nested enum below, so 2024 gives "R". A year outside
                // 2010–2029 has no member and prints as digits, for example "2030".
                string dateCode = ((EnYear)year).ToString() + month + date;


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
        private string GetSerialCode(string code,int count)
        {
 
            // Only 4 and 5 are handled, and any other count returns the code unpadded. Padding
            // keeps the last count characters, so "42" with 5 gives "00042".
            if (count==4)
            {
                code = "0000" + code;
                code = code.Substring(code.Length - 4, 4);
            }else if (count==5)
            {
                code = "00000" + code;
                code = code.Substring(code.Length - 5, 5);
            }

            return code;
        }

        /// <summary>
        /// Rises by one per member from A = 2010 to W = 2029, skipping I, O and Q.
        /// </summary>
        public enum EnYear
        {
            A = 2010,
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
            U,
            V,
            W

        }
    }
}
