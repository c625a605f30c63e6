/*
 * Returns two codes joined by a comma. The order code is PreString, an EnYear name plus MMdd, a
 * two-digit group taken from the serial, the letter "A" and EndString. The batch code is yyMMdd,
 * "C", the shift and a four-digit serial. GetBarcode runs getProductInfo before getBarCodeInfo,
 * and the order matters. Only getProductInfo, and only for PrintType "0", replaces an unset date
 * with the current time before ConvertDate reads codeInfo.Date. For any other print type, the part
 * after the comma is empty.
 */
using Zenrolor.Compressor.Data.DB;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    public class codeType117 : ICodeType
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

            // The padded four-digit serial is the text GetBatchNo parses, so "7" arrives as
            // "0007".
            Serialnum = GetSerialCode(codeInfo.SerialNum);
            sb.Append(GetBatchNo(Serialnum));

            sb.Append("A");

            if (!string.IsNullOrEmpty(codeInfo.EndString))
            {
                sb.Append(codeInfo.EndString);
            }



            return sb.ToString();
        }


        private string GetBatchNo(string Serialnum)
        {
            string strBatch = "";
            try
            {
                // Groups serials by hundreds: 0–99 gives "01", 257 gives "03", and 900–999 gives
                // "10". A serial of 1000 or more matches no branch and leaves "". A non-numeric
                // serial makes int.Parse throw, and the catch also returns "".
                if (int.Parse(Serialnum) < 100)
                {
                    strBatch = "01";

                }
                else if (int.Parse(Serialnum) >= 100 && int.Parse(Serialnum) < 200)
                {
                    strBatch = "02";
                }
                else if (int.Parse(Serialnum) >= 200 && int.Parse(Serialnum) < 300)
                {
                    strBatch = "03";
                }
                else if (int.Parse(Serialnum) >= 300 && int.Parse(Serialnum) < 400)
                {
                    strBatch = "04";
                }
                else if (int.Parse(Serialnum) >= 400 && int.Parse(Serialnum) < 500)
                {
                    strBatch = "05";
                }
                else if (int.Parse(Serialnum) >= 500 && int.Parse(Serialnum) < 600)
                {
                    strBatch = "06";
                }
                else if (int.Parse(Serialnum) >= 600 && int.Parse(Serialnum) < 700)
                {
                    strBatch = "07";
                }
                else if (int.Parse(Serialnum) >= 700 && int.Parse(Serialnum) < 800)
                {
                    strBatch = "08";
                }
                else if (int.Parse(Serialnum) >= 800 && int.Parse(Serialnum) < 900)
                {
                    strBatch = "09";
                }
                else if (int.Parse(Serialnum) >= 900 && int.Parse(Serialnum) < 1000)
                {
                    strBatch = "10";
                }

                return strBatch;
            }
            catch (Exception)
            {
                return strBatch;

            }
        }


        private string getProductInfo()
        {
            StringBuilder sb = new StringBuilder();
            // Any PrintType other than "0" leaves the builder empty. The batch part is then blank,
            // and the date is not filled in here.
            if (codeInfo.PrintType == "0")
            {

                string date = getdateString(3);
                sb.Append(date);
                sb.Append("C");
                sb.Append(codeInfo.ShiftNo);
                Serialnum = GetSerialCode(codeInfo.SerialNum);
                sb.Append(Serialnum);


            }

            return sb.ToString();
        }

        /// <summary>
        /// count picks the layout: 5 gives yyMMddHHmm, 4 gives yyyy-MM-dd, and 3 or any other value
        /// gives yyMMdd.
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
            // Pads and keeps the last four characters: "42" becomes "0042" and "12345" becomes
            // "2345".
            code = "0000" + code;
            code = code.Substring(code.Length - 4, 4);
            return code;
        }



        private string ConvertDate()
        {
            int year = codeInfo.Date.Year;
            string month = codeInfo.Date.ToString("MM");
            string date = codeInfo.Date.ToString("dd");

            // Only the year goes through EnYear. Month and day stay as two-digit numbers, so March
            // 5 gives "0305". A year with no named member prints as digits.
            string dateCode = ((EnYear)year).ToString() + month + date;


            return dateCode;
        }
    }
}
