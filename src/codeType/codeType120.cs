/*
 * Returns "order,batch" for a barcodLable, built around a single batch string. For PrintType "0",
 * that string is "Z3", the shift text, a two-digit year, the three-digit day of the year and a
 * four-digit serial. The order code wraps the same string in PreString and EndString. GetBarcode
 * builds the batch twice, once directly and once through getBarCodeInfo, and both calls read the
 * same label. getBatchInfo reads codeInfo.Date directly and does not replace an unset date. Other
 * print types give an empty batch, so the order code is just PreString plus EndString.
 */
using System;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    public class codeType120 : ICodeType
    {
        barcodLable codeInfo;

        private string date = "";
        private string Serialnum = "";
        private string CRC = "";
        private string ShiftNo = "";//班次
        public string GetBarcode(barcodLable codeInfo)
        {
            this.codeInfo = codeInfo;
            string BatchInfo = getBatchInfo();

            string OrderInfo = getBarCodeInfo();


            // Example: PreString "P", 2024-03-05, ShiftNo "1" and serial "42" give the batch
            // "Z31240650042", returned as "PZ31240650042,Z31240650042".
            return OrderInfo + "," + BatchInfo;
        }

        private string getBarCodeInfo()
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(codeInfo.PreString))
            {
                sb.Append(codeInfo.PreString);
            }


            sb.Append(getBatchInfo());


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
                // Counts days since January 1 plus one. 2024-03-05 is 31 + 29 + 4 days later, so
                // it gives 65, padded to "065", and December 31 of a leap year gives 366. Any
                // exception goes to the catch, which returns "".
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
            if (codeInfo.PrintType=="0")
            {
                sb.Append("Z3");
                sb.Append(codeInfo.ShiftNo);
                // Takes the two-digit year from the same date the day number uses.
                sb.Append(codeInfo.Date.ToString("yy"));
                sb.Append(GetNowDate());
                Serialnum = GetSerialCode(codeInfo.SerialNum, 4);
                sb.Append(Serialnum);
            }

            return sb.ToString();
        }

        private string ConvertDate()
        {
            int year = codeInfo.Date.Year;
            string month = codeInfo.Date.ToString("MM");
            string date = codeInfo.Date.ToString("dd");

            // Uses the nested EnYear below, so 2024 gives "R". Years outside 2010–2029 print as
            // digits.
            string dateCode = ((EnYear)year).ToString() + month + date;


            return dateCode;
        }

        private string getdateString(int count)
        {

            // Replaces an unset date with the current time. getBatchInfo does not go through this
            // method.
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
        /// 获取指定位数的顺序编号
        /// </summary>
        private string GetSerialCode(string code, int count)
        {

            // Only counts 4 and 5 pad. Any other count returns the code as given.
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
        /// Each member carries its year explicitly, from A = 2010 to W = 2029, skipping I, O and Q.
        /// </summary>
        public enum EnYear
        {
            A = 2010,
            B = 2011,
            C = 2012,
            D = 2013,
            E = 2014,
            F = 2015,
            G = 2016,
            H = 2017,
            J = 2018,
            K = 2019,
            L = 2020,
            M = 2021,
            N = 2022,
            P = 2023,
            R = 2024,
            S = 2025,
            T = 2026,
            U = 2027,
            V = 2028,
            W = 2029

        }

       

      
    }
}
