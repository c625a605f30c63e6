/*
 * Builds a label barcode from a barcodLable as three comma-separated parts: the prefix with an
 * encoded date and a three-digit serial; the yyMMdd date, the letter C and the shift; and the date
 * as yyyy-MM-dd. GetBarcode stores the label in codeInfo, where getProductInfo and the date
 * helpers read it. getProductInfo's first step replaces an unset date with the current time before
 * ConvertDate reads it, and the later parts reuse that date. The class also carries a
 * shift-to-number lookup and a modulo-32 check-symbol routine made of CheckCode, StringToNum and
 * NumToString.
 */
using System;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    /// <summary>
    /// A3.2型状态信息点
    /// </summary>
    public class codeType109 : ICodeType
    {

        private barcodLable codeInfo;
        public string GetBarcode(barcodLable codeInfo)
        {
            // The field has to be set first, since the helpers read codeInfo instead of taking the
            // label as a parameter.
            this.codeInfo = codeInfo;
            string pro = getProductInfo();
            // For 15 March 2024 and shift "A" this second part reads "240315CA".
            string dateShift = getdateString(3)  + "C" + codeInfo.ShiftNo;
            // The third part writes the same date with a four-digit year and dashes, such as
            // 2024-03-15.
            return pro + "," + dateShift + "," + getdateString(4);
        }


        string date = "";
        private string getProductInfo()
        {
            System.Text.StringBuilder sbProductInfo = new System.Text.StringBuilder();

            // This call sets codeInfo.Date to the current time when it is unset, which ConvertDate
            // needs because it reads the date without that check.
            string datestring = getdateString(5);

            sbProductInfo.Append(codeInfo.PreString);



            // The date is encoded as the EnYear name, the EnMonth name and a two-digit day, and
            // the padded serial follows.
            sbProductInfo.Append(ConvertDate());

            // Serialnum keeps the padded serial from the latest call.
            Serialnum = GetSerialCode(codeInfo.SerialNum);
            sbProductInfo.Append(Serialnum);


            return sbProductInfo.ToString();
        }
        private string Serialnum = "";
        private string GetSerialCode(string code)
        {

            // Pads on the left and keeps the last three characters, so "5" gives "005" and "1234"
            // gives "234".
            code = "000" + code;
            code = code.Substring(code.Length - 3, 3);
            return code;
        }


        /// <summary>
        /// 获取打印时间字符串
        /// </summary>
        /// <returns></returns>
        private string getdateString(int count)
        {
            if (codeInfo.Date == DateTime.MinValue)
            {
                codeInfo.Date = DateTime.Now;
            }
            // Count 5 gives yyMMddHHmm, 3 gives yyMMdd, 4 gives yyyy-MM-dd, and any other count
            // falls back to yyMMdd.
            if (count == 5)
            {
                return codeInfo.Date.ToString("yyMMddHHmm");
            }
            else if (count == 3)
            {
                return codeInfo.Date.ToString("yyMMdd");
            }
            else if (count == 4)
            {
                return codeInfo.Date.ToString("yyyy-MM-dd");
            }
            return codeInfo.Date.ToString("yyMMdd");
        }
        private string shiftNum()
        {
            // 7 is returned when no ENShift member name equals ShiftNo, including when ShiftNo is
            // null.
            string shift = "7";
            foreach (ENShift shiftenum in Enum.GetValues(typeof(ENShift)))
            {
                // Names are compared exactly and case-sensitively; on a match the member's numeric
                // value becomes the result.
                if (shiftenum.ToString() == codeInfo.ShiftNo)
                {
                    shift = ((int)shiftenum).ToString();
                }
            }
            return shift;
        }

        private string ConvertDate()
        {

            int year = codeInfo.Date.Year;
            int month = codeInfo.Date.Month;
            // The day is written with two digits, so the 5th gives "05".
            string day = codeInfo.Date.ToString("dd");
            // Each enum ToString gives the member name, or digits when no member has that value.
            string escode = ((EnYear)year).ToString() + ((EnMonth)month).ToString() + day;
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
                // Days 1 to 9 print as one digit; 10 and up take the Endate member name, or digits
                // when none matches.
                return ((Endate)day).ToString();
            }
            return day.ToString();
        }
        private string CRC = "";
        /// <summary>
        /// 检查码
        /// </summary>
        /// <returns></returns>
        private string CheckCode(string checkcodeStr)
        {
            // An empty string sums to 0 and so yields the symbol 0.
            int checkCode = 0;

            // Adds a score from StringToNum for each character; for "A1Z" that is 10 + 1 + 35 =
            // 46.
            foreach (var item in checkcodeStr)
            {
                int num = StringToNum(item.ToString());
                checkCode += num;
            }

            // Scores are never negative, so the remainder lies in 0 to 31, each of which
            // NumToString maps; 46 gives 14 and the symbol E.
            int remainder = checkCode % 32;
            string checkResult = NumToString(remainder);


            return checkResult;

        }

        /// <summary>
        /// 字符转换为值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int StringToNum(string str)
        {
            int num = 0;
            // Digits score their value, upper-case A to Z score 10 to 35, and anything else,
            // including lowercase letters, scores 0.
            switch (str)
            {
                case "0":
                    num = 0;
                    break;
                case "1":
                    num = 1;
                    break;
                case "2":
                    num = 2;
                    break;
                case "3":
                    num = 3;
                    break;
                case "4":
                    num = 4;
                    break;
                case "5":
                    num = 5;
                    break;
                case "6":
                    num = 6;
                    break;
                case "7":
                    num = 7;
                    break;
                case "8":
                    num = 8;
                    break;
                case "9":
                    num = 9;
                    break;
                case "A":
                    num = 10;
                    break;
                case "B":
                    num = 11;
                    break;
                case "C":
                    num = 12;
                    break;
                case "D":
                    num = 13;
                    break;
                case "E":
                    num = 14;
                    break;
                case "F":
                    num = 15;
                    break;
                case "G":
                    num = 16;
                    break;
                case "H":
                    num = 17;
                    break;
                case "I":
                    num = 18;
                    break;
                case "J":
                    num = 19;
                    break;
                case "K":
                    num = 20;
                    break;
                case "L":
                    num = 21;
                    break;
                case "M":
                    num = 22;
                    break;
                case "N":
                    num = 23;
                    break;
                case "O":
                    num = 24;
                    break;
                case "P":
                    num = 25;
                    break;
                case "Q":
                    num = 26;
                    break;
                case "R":
                    num = 27;
                    break;
                case "S":
                    num = 28;
                    break;
                case "T":
                    num = 29;
                    break;
                case "U":
                    num = 30;
                    break;
                case "V":
                    num = 31;
                    break;
                case "W":
                    num = 32;
                    break;
                case "X":
                    num = 33;
                    break;
                case "Y":
                    num = 34;
                    break;
                case "Z":
                    num = 35;
                    break;
            }
            return num;
        }
        /// <summary>
        /// 数字转化字符
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private string NumToString(int num)
        {
            string symbol = "";
            // 0 to 17 map to the digits and A to H; from 18 on I, O and Q are skipped, so 18 is J,
            // 27 is U and 31 is Y.
            switch (num)
            {
                case 0:
                    symbol = "0";
                    break;
                case 1:
                    symbol = "1";
                    break;
                case 2:
                    symbol = "2";
                    break;
                case 3:
                    symbol = "3";
                    break;
                case 4:
                    symbol = "4";
                    break;
                case 5:
                    symbol = "5";
                    break;
                case 6:
                    symbol = "6";
                    break;
                case 7:
                    symbol = "7";
                    break;
                case 8:
                    symbol = "8";
                    break;
                case 9:
                    symbol = "9";
                    break;
                case 10:
                    symbol = "A";
                    break;
                case 11:
                    symbol = "B";
                    break;
                case 12:
                    symbol = "C";
                    break;
                case 13:
                    symbol = "D";
                    break;
                case 14:
                    symbol = "E";
                    break;
                case 15:
                    symbol = "F";
                    break;
                case 16:
                    symbol = "G";
                    break;
                case 17:
                    symbol = "H";
                    break;
                case 18:
                    symbol = "J";
                    break;
                case 19:
                    symbol = "K";
                    break;
                case 20:
                    symbol = "L";
                    break;
                case 21:
                    symbol = "M";
                    break;
                case 22:
                    symbol = "N";
                    break;
                case 23:
                    symbol = "P";
                    break;
                case 24:
                    symbol = "R";
                    break;
                case 25:
                    symbol = "S";
                    break;
                case 26:
                    symbol = "T";
                    break;
                case 27:
                    symbol = "U";
                    break;
                case 28:
                    symbol = "V";
                    break;
                case 29:
                    symbol = "W";
                    break;
                case 30:
                    symbol = "X";
                    break;
                case 31:
                    symbol = "Y";
                    break;
            }
            return symbol;
        }

    }
}
