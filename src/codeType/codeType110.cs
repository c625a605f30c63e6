/*
 * Builds a single-part label barcode from a barcodLable: the prefix, a date made of the EnYear
 * name, the EnMonth name and a two-digit day, the letter C, the shift and a four-digit serial.
 * GetBarcode stores the label in codeInfo, where getProductInfo and the date helpers read it, and
 * returns getProductInfo's text as the whole barcode. The class also provides a more compact date
 * code (GetDatestring, with its own year table and an Endate enum for days), a shift-to-number
 * lookup, date formatting chosen by a count, and a modulo-32 check-symbol routine built from
 * StringToNum and NumToString.
 */
using System;
using System.Linq;
using System.Text;

namespace BarTenderPrint.codeType
{
    /// <summary>
    /// A3.2型状态信息点
    /// </summary>
    public class codeType110 : ICodeType
    {
        /// <summary>
        /// Names days 10 to 30 with single letters, skipping I, O, Q and U; there is no member for
        /// 31, which GetEncodeDate handles separately.
        /// </summary>
        public enum Endate
        {
            A		=	10  ,    
            B		=	11  ,    
            C		=	12  ,    
            D		=	13  ,    
            E		=	14  ,    
            F		=	15  ,    
            G		=	16  ,    
            H		=	17  ,    
            J		=	18  ,    
            K		=	19  ,    
            L		=	20  ,    
            M		=	21  ,    
            N		=	22  ,    
            P		=	23  ,    
            R		=	24  ,    
            S		=	25  ,    
            T		=	26  ,    
            V		=	27  ,    
            W		=	28  ,    
            X		=	29  ,    
            Y		=	30    
            
        }
        private barcodLable codeInfo;
        public string GetBarcode(barcodLable codeInfo)
        {
            // The label has to be stored before getProductInfo runs, since getProductInfo and the
            // date helpers read this field instead of taking a parameter.
            this.codeInfo = codeInfo;
            string pro = getProductInfo();

            return pro;
        }


        string date = "";
        private string getProductInfo()
        {
            System.Text.StringBuilder sbProductInfo = new System.Text.StringBuilder();

            // This call sets codeInfo.Date to the current time when it is unset, and has to stay
            // ahead of ConvertDate, which reads the date without that check.
            string datestring = getdateString(5);

            sbProductInfo.Append(codeInfo.PreString);


            // For 15 March 2024, shift "A" and serial "12", the text after the prefix is the
            // EnYear and EnMonth names, "15", "C", "A" and "0012".
            sbProductInfo.Append(ConvertDate());

            sbProductInfo.Append("C");
            sbProductInfo.Append(codeInfo.ShiftNo);
            Serialnum = GetSerialCode(codeInfo.SerialNum);
            // Serialnum keeps the padded serial from the latest call.
            sbProductInfo.Append(Serialnum);

            return sbProductInfo.ToString();
        }
        private string Serialnum = "";
        private string GetSerialCode(string code)
        {

            // Pads on the left and keeps the last four characters, so "12" gives "0012" and
            // "12345" gives "2345"; a null code gives "0000".
            code = "0000" + code;
            code = code.Substring(code.Length - 4, 4);
            return code;
        }
        private string GetDatestring()
        {

            // Reads codeInfo.Date without replacing an unset value; year 1 falls outside the year
            // table and gives an empty year symbol.
            int year = codeInfo.Date.Year;
            int month = codeInfo.Date.Month;
            int day = codeInfo.Date.Day;

            // For 25 October 2024 this gives E for the year, then the EnMonth name for 10, then S
            // for the day.
            string dateCode = ConvertToString(year) + ((EnMonth)month).ToString() + GetEncodeDate(day);
            return dateCode;
        }
      
        /// <summary>
        /// 获取打印时间字符串
        /// </summary>
        /// <returns></returns>
        private string getdateString(int count)
        {
            // An unset date becomes the current time and stays in codeInfo.Date for the calls that
            // follow.
            if (codeInfo.Date == DateTime.MinValue)
            {
                codeInfo.Date = DateTime.Now;
            }
            // Count 5 gives yyMMddHHmm with 24-hour time, 3 gives yyMMdd, 4 gives yyyy-MM-dd, and
            // any other count falls back to yyMMdd.
            if (count == 5)
            {
                return codeInfo.Date.ToString("yyMMddHHmm");
            }
            else if (count == 3)
            {
                return codeInfo.Date.ToString("yyMMdd");
            }
            else if (count==4)
            {
                return codeInfo.Date.ToString("yyyy-MM-dd");
            }
            return codeInfo.Date.ToString("yyMMdd");
        }
        private string shiftNum()
        {
            // 7 is the result when no ENShift member name equals ShiftNo, including when ShiftNo
            // is null.
            string shift = "7";
            foreach (ENShift shiftenum in Enum.GetValues(typeof(ENShift)))
            {
                // Names are compared exactly and case-sensitively; a match returns the member's
                // numeric value as text.
                if (shiftenum.ToString() == codeInfo.ShiftNo)
                {
                    shift = ((int)shiftenum).ToString();
                }
            }
            return shift;
        }
        private string ConvertToString(int year)
        {
            string result = "";
            // Covers 2022 to 2050 only: letters C to Y without I, O, Q and U for 2022 to 2040,
            // digits 1 to 9 for 2041 to 2049, and A for 2050; other years give "" and drop the
            // year symbol.
            switch (year)
            {
                case 2022:
                    result = "C";
                    break;
                case 2023:
                    result = "D";
                    break;
                case 2024:
                    result = "E";
                    break;
                case 2025:
                    result = "F";
                    break;
                case 2026:
                    result = "G";
                    break;
                case 2027:
                    result = "H";
                    break;
                case 2028:
                    result = "J";
                    break;
                case 2029:
                    result = "K";
                    break;
                case 2030:
                    result = "L";
                    break;
                case 2031:
                    result = "M";
                    break;
                case 2032:
                    result = "N";
                    break;
                case 2033:
                    result = "P";
                    break;
                case 2034:
                    result = "R";
                    break;
                case 2035:
                    result = "S";
                    break;
                case 2036:
                    result = "T";
                    break;
                case 2037:
                    result = "V";
                    break;
                case 2038:
                    result = "W";
                    break;
                case 2039:
                    result = "X";
                    break;
                case 2040:
                    result = "Y";
                    break;
                case 2041:
                    result = "1";
                    break;
                case 2042:
                    result = "2";
                    break;
                case 2043:
                    result = "3";
                    break;
                case 2044:
                    result = "4";
                    break;
                case 2045:
                    result = "5";
                    break;
                case 2046:
                    result = "6";
                    break;
                case 2047:
                    result = "7";
                    break;
                case 2048:
                    result = "8";
                    break;
                case 2049:
                    result = "9";
                    break;
                case 2050:
                    result = "A";
                    break;
                default:

                    break;
            }
            // For example 2031 gives M and 2045 gives 5.
            return result;
        }
        private string ConvertDate()
        {

            int year = codeInfo.Date.Year;
            int month = codeInfo.Date.Month;
            // The day is written with two digits, so the 5th gives "05" rather than a
            // one-character code.
            string day = codeInfo.Date.ToString("dd");
            // Each enum ToString gives the member name, or the number in digits when no member has
            // that value.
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
                // Endate has no member for 31, so the cast would print "31" and make the day two
                // characters; this branch writes 31 as "0" instead.
                if (day==31)
                {
                    return "0";
                }
                // Days 10 to 30 each have a member, so this yields one letter, for example 25
                // gives S.
                return ((Endate)day).ToString();
            }
            // Days 1 to 9 print as their single digit.
            return day.ToString();
        }
        private string CRC = "";
        /// <summary>
        /// 检查码
        /// </summary>
        /// <returns></returns>
        private string CheckCode(string checkcodeStr)
        {
            // An empty input sums to 0 and yields the symbol 0.
            int checkCode = 0;

            // Each character is scored alone by StringToNum; for "A1Z" the scores are 10, 1 and
            // 35, summing to 46.
            foreach (var item in checkcodeStr)
            {
                int num = StringToNum(item.ToString());
                checkCode += num;
            }

            // Scores are never negative, so the remainder lies in 0 to 31 and has a symbol; 46
            // gives 14, which NumToString turns into E.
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
            // Digits score their value and upper-case A to Z score 10 to 35 in alphabet order, I,
            // O and Q included; lowercase and other characters score 0.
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
            // Any input not listed, including an empty string, leaves num at 0.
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
            // 0 to 17 map to the digits and A to H; from 18 on I, O and Q are left out, so 18 is
            // J, 27 is U and 31 is Y.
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
            // Numbers outside 0 to 31 give an empty string.
            return symbol;
        }

    }
}
