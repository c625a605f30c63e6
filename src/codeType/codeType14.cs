/*
 * Builds a star-delimited label barcode from a barcodLable and writes each step to the console.
 * The text is the prefix, a yyMMddHHmm timestamp, a star, a serial block of shift, the digit 2,
 * the yyMMdd date and a three-digit serial, an optional suffix, a check symbol and "*0*". The
 * check symbol comes from check(), which scores the first and third star-separated pieces of the
 * prefix plus an encoded date, takes the sum modulo 32 and names the result through EncheckCode2.
 * GetBarcode stores the label in codeInfo for the helpers, and getProductInfo fills dstring,
 * Serialnum and checks as it goes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    /// <summary>
    /// Aype型信息点
    /// </summary>
 public class codeType14 : ICodeType
    {
        /// <summary>
        /// Letter names for check values 10 to 31, with I, O and Q left out, plus Z at 35;
        /// remainders 0 to 9 have no member and print as digits.
        /// </summary>
        public enum EncheckCode2
        {
            A =10,
            B = 11,
            C = 12,
            D = 13,
            E = 14,
            F = 15,
            G = 16,
            H= 17,
            J= 18,
            K = 19,
            L = 20,
            M = 21,
            N = 22,
            P = 23,
            R = 24,
            S = 25,
            T = 26,
            U = 27,
            V = 28,
            W = 29,
            X = 30,
            Y = 31,
            Z = 35
        }
        private barcodLable codeInfo;
        public string GetBarcode(barcodLable codeInfo)
        {
            this.codeInfo = codeInfo;
            string pro = getProductInfo();
            System.Console.WriteLine("全部："+ pro);
            return pro ;
        }

        string Serialnum = "";
        string dstring = "";
        string checks = "";
        private string getProductInfo()
        {
            System.Text.StringBuilder sbProductInfo = new System.Text.StringBuilder();

            System.Console.WriteLine("前缀："+ codeInfo.PreString);

              // This call replaces an unset date with the current time first, which GetSerialCode
              // relies on since it formats codeInfo.Date directly.
              dstring = getdateString();

            sbProductInfo.Append(codeInfo.PreString);
            sbProductInfo.Append(dstring).Append("*");
            Serialnum = GetSerialCode(codeInfo.SerialNum);
            sbProductInfo.Append(Serialnum);
            if (!string.IsNullOrEmpty(codeInfo.EndString))
            {
                sbProductInfo.Append(codeInfo.EndString);
            }
            // check() reads only the prefix and date, so its place after the suffix does not
            // change the symbol.
            check();

            sbProductInfo.Append(checks);
            sbProductInfo.Append("*0*");
            return sbProductInfo.ToString();
        }
        private string GetSerialCode(string code)
        {
            System.Text.StringBuilder sbProductInfo = new System.Text.StringBuilder();
            sbProductInfo.Append(codeInfo.ShiftNo);
            sbProductInfo.Append("2");
            // For shift "A", 15 March 2024 and serial "5" the block reads "A2240315005".
            sbProductInfo.Append(codeInfo.Date.ToString("yyMMdd"));
            code = "000" + code;
            code = code.Substring(code.Length - 3, 3);
            sbProductInfo.Append(code);
            System.Console.WriteLine("序列号：" + sbProductInfo.ToString());
            return sbProductInfo.ToString();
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

            string datestr = codeInfo.Date.ToString("yyMMddHHmm");
            System.Console.WriteLine("日期：" + datestr);
            return datestr;
        }

        /// <summary>
        /// 校对码
        /// </summary>
        /// <returns></returns>
        private void check()
        {
            string checkCodeStr = GetCheckCode();
            List<int> list = GetCheckCodeList(checkCodeStr);
            int sum = 0;
            foreach (var value in list)
            {
                sum += value;
            }
           // For "A1z" the values are 10, 1 and 35, so the sum is 46, the remainder 14 and the
           // symbol E.
           int remainder= sum % 32;
            System.Console.WriteLine("校验值"+remainder.ToString());
            // The remainder is 0 to 31, so the cast gives a letter for 10 to 31 and the plain
            // digit for 0 to 9.
            EncheckCode2 enCheckCode = (EncheckCode2)remainder;
            checks = enCheckCode.ToString();
            System.Console.WriteLine("校验码：" + checks);

        }
            /// <summary>
            /// 获取要检验字符串
            /// </summary>
            /// <returns></returns>
        public string GetCheckCode()
        {
            System.Text.StringBuilder sbProductInfo = new System.Text.StringBuilder();
            // The prefix needs at least three star-separated pieces; with fewer, the check string
            // is empty, the sum is 0 and the symbol is "0".
            string[] checkString = codeInfo.PreString.Split('*');
            if (checkString.Length < 3)
            {
                System.Console.WriteLine("前缀获取错误前缀长度小于3");
                return "";
            }
            sbProductInfo.Append(checkString[0]).Append(checkString[2]);
            sbProductInfo.Append(getCheckdateString());
            System.Console.WriteLine("校验字符串：" + sbProductInfo.ToString());

            // Trim removes only leading and trailing whitespace, while every dash inside is
            // removed.
            return sbProductInfo.ToString().Trim().Replace("-", "");
        }
        /// <summary>
        /// 获取校验日期
        /// </summary>
        /// <returns></returns>
        private string getCheckdateString()
        {
            if (codeInfo.Date == DateTime.MinValue)
            {
                codeInfo.Date = DateTime.Now;
            }
          
            
            int year = codeInfo.Date.Year;
            int month = codeInfo.Date.Month;
            int day = codeInfo.Date.Day;
            string escode = "";

            try
            {
                // If any step throws, the parts built so far are returned.
                escode = ((EnYear)year).ToString();
                escode += ((EnMonth)month).ToString();
                escode += GetEncodeDate(day);
            }
            catch
            {
            }

            return escode;
        }

        /// <summary>
        /// 编码日
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        private string GetEncodeDate(int day)
        {
            if (day > 9)
            {
                // Days 10 and up take the Endate member name, or digits when no member has that
                // value.
                return ((Endate)day).ToString();
            }
            return day.ToString();
        }

        /// <summary>
        /// 校对码
        /// </summary>
        /// <param name="checkCode"></param>
        private List<int> GetCheckCodeList(string checkCode)
        {
            List<int> list = new List<int>();
            for (int i = 0; i < checkCode.Length; i++)
            {
                string sub = checkCode.Substring(i, 1);
                int subCheck = -1;
                // Digits score their value; any other character goes through TryToEnCheck.
                if (int.TryParse(sub, out subCheck))
                {
                    list.Add(subCheck);
                }
                else
                {
                   TryToEnCheck(sub, out subCheck);
                    list.Add(subCheck);
                }
            }

            return list;

        }
        private bool TryToEnCheck(string sub, out int check)
        {
            try
            {

                // Parsing ignores case, so "z" scores 35 like "Z"; characters with no member, such
                // as I, O or a space, fail and score 0.
                EncheckCode2 enCheck = (EncheckCode2)Enum.Parse(typeof(EncheckCode2), sub, true);
                check = (int)enCheck;
                return true;
            }
            catch
            {
                check = 0;
                return false;
            }
        }


    }
}
