/*
 * Encodes a barcodLable into five comma-separated fields for the QR and barcode printers.
 * getProductInfo must run first: it sets the shift letter and, when PrintType is "2", the date
 * text, serial number, check string and check character that GetBarcode joins. Dates and the check
 * character use a 43-symbol alphabet (digits, A–Z, then - . space $ / + %) held in the matching
 * NumToString and StringToNum tables. The check character is the alphabet sum of the check string
 * modulo 43.
 */
using System;
using System.Text;

namespace BarTenderPrint.codeType
{
    public class codeType102 : ICodeType
    {
        #region ICodeType 成员
        /// <summary>
        /// These fields carry results from getProductInfo to GetBarcode. They start empty, so with
        /// a PrintType other than "2" the joined fields use empty strings.
        /// </summary>
        private string Serialnum="";
        private string date = "";
        private string BarCode = "";
        private string CRC = "";
        private string ProductDay = "";
        private string ShiftNo = "";
        /// <summary>
        /// Stored by GetBarcode so that every private helper reads the same label; getdateString
        /// may write back into its Date.
        /// </summary>
        private barcodLable codeInfo;
        /// <summary>
        /// 下传打印属性
        /// </summary>
        /// <param name="codeInfo">二维码信息</param>
        public string GetBarcode(barcodLable codeInfo)
        {
            // Example: Date 2024-03-15, SerialNum "12", ShiftNo "A", PrintType "2", no prefix or
            // suffix. The fields are the product text, the check string plus CRC plus "*",
            // "O3F0012", "24.03.15" and "D012".
            this.codeInfo = codeInfo;
            string barInfo=getProductInfo();

            // The third field repeats the encoded date and 4-digit serial. The last field pairs
            // the shift letter with a 3-digit serial taken from the same SerialNum.
            string barcode = barInfo + ","
                + BarCode + this.CRC + "*,"+this.ConvertDate() +  this.Serialnum
                + "," + ProductDay + "," +ShiftNo + GetSerialCode(this.codeInfo.SerialNum, 3);
            
            return barcode;
        }
        /// <summary>
        /// 得到标签格式内容
        /// </summary>
        /// <returns></returns>
        private string getProductInfo()
        {
            // Set before the PrintType test, so GetBarcode always has a shift letter. Only exactly
            // "A" gives "D"; every other value, null included, gives "N".
            if (codeInfo.ShiftNo == "A"){
                ShiftNo = "D";
            }
            else{
                ShiftNo = "N";
            }
            // Only print type "2" builds the product text; otherwise the first field is empty.
            if (codeInfo.PrintType == "2")
            {
                StringBuilder bd = new StringBuilder();
                StringBuilder bd_barCode = new StringBuilder();
                //头部参数，不可改变
                
                date = getdateString();

                //固定的头
                if (!string.IsNullOrEmpty(codeInfo.PreString))
                {
                    bd.Append(codeInfo.PreString);
                }
                bd.Append(date);
                
                //厂商代码
                bd.Append("*757 N5W");
                // Relies on getdateString having run just above, which replaces an unset Date.
                // Despite its name, this variable holds year, month and day; for example, "O3F"
                // for 2024-03-15.
                string year = ConvertDate();
                bd.Append(year);
                // For example, "12" becomes "0012"; longer serials keep only their last four
                // characters.
                this.Serialnum = GetSerialCode(codeInfo.SerialNum,4);//4位序列号
                bd.Append(this.Serialnum);

                //校验拼接字符串
                bd_barCode.Append("*757 N5W").Append(year).Append(Serialnum);
                // The check string is the fixed code text, the encoded date and the serial,
                // without the prefix, date digits or suffix.
                this.BarCode = bd_barCode.ToString();
                //校验码
                this.CRC = CheckCode(bd_barCode.ToString());
                // The single check character follows the serial in the product text and is reused
                // in the second field.
                bd.Append(this.CRC);
                if (!string.IsNullOrEmpty(codeInfo.EndString))
                {
                    bd.Append(codeInfo.EndString);
                }
                return bd.ToString();
            }
            else
            return "";
        }
        //获得呢序列号
        private string GetSerialCode(string code,int count)
        {
            // Left-pads with zeros, then keeps the last count characters: "12" gives "0012" for 4
            // and "012" for 3. A null code becomes all zeros, and any other count returns the code
            // unchanged.
            if (count == 4)
            {
                code = "0000" + code;
                code = code.Substring(code.Length - 4, 4);
            }
            else if (count == 3)
            {
                code = "000" + code;
                code = code.Substring(code.Length - 3, 3);
            }
            
            return code;
        }
        /// <summary>
        /// 校验
        /// </summary>
        private string CheckCode(string checkcodeStr)
        {
            // Example: "AB1" sums 10 + 11 + 1 = 22, and 22 % 43 = 22 gives "M". Characters missing
            // from the table, such as "*" or lowercase letters, count as 0.
            int sum = 0;
            foreach (char a in checkcodeStr)
            {
                int num = this.StringToNum(a.ToString());
                sum += num;
            }

            // The sum is never negative, so the remainder is 0–42 and always maps to exactly one
            // symbol.
            int check = sum % 43;
            string checkResult = this.NumToString(check);
            return checkResult;
        }
        /// <summary>
        /// 条码包含的年月日
        /// </summary>
        private string getdateString()
        {
            // Writes the current time back into the label when Date is unset, so ConvertDate and
            // GetBarcode later see the same date.
            if (codeInfo.Date == DateTime.MinValue)
            {
                codeInfo.Date = DateTime.Now;
            }
            string datestr = codeInfo.Date.ToString("yyMMdd");
            string year = datestr.Substring(0, 2);
            string month = datestr.Substring(2, 2);
            string date = datestr.Substring(4, 2);
            // Side effect: ProductDay gets "yy.MM.dd", for example "24.03.15", which GetBarcode
            // uses as its fourth field.
            ProductDay = year + "." + month + "." + date;
            // Returns the parts in day, month, year order; for example, "150324" for 2024-03-15.
            return date + month + year;
        }
        /// <summary>
        /// 下传打印年月日
        /// </summary>
        /// <returns></returns>
        private string ConvertDate()
        {
            // Each part goes through NumToString: for 2024-03-15, 24 gives "O", 3 gives "3" and 15
            // gives "F". Two-digit years above 42 have no symbol and come out empty.
            int year = int.Parse(codeInfo.Date.ToString("yy"));
            int month = codeInfo.Date.Month;
            int day = codeInfo.Date.Day;
            string date = this.NumToString(year) + this.NumToString(month) + this.NumToString(day);
            return date;
        }
        /// <summary>
        /// 班次
        /// </summary>
        /// <returns></returns>
        private string shiftNum()
        {
            // Looks for an ENShift member whose name equals ShiftNo exactly and returns its
            // numeric value as text, or "7" when none matches.
            string num = "7";
            foreach (ENShift shiftenum in Enum.GetValues(typeof(ENShift)))
            {
                if (shiftenum.ToString() == codeInfo.ShiftNo)
                {

                    num = ((int)shiftenum).ToString();
                }
            }
            return num;
        }

        private string NumToString(int num)
        {
            string result = "";
            
            // Values 0–9 give digits, 10–35 give the letters A–Z, and 36–42 give the symbols - .
            // space $ / + %; any other value gives "".
            switch (num)
            {
                case 0:
                    result = "0";
                    break;
                case 1: result = "1";
                    break;
                case 2: result = "2";
                    break;
                case 3: result = "3";
                    break;
                case 4: result = "4";
                    break;
                case 5: result = "5";
                    break;
                case 6: result = "6";
                    break;
                case 7: result = "7";
                    break;
                case 8: result = "8";
                    break;
                case 9: result = "9";
                    break;
                case 10: result = "A";
                    break;
                case 11: result = "B";
                    break;
                case 12: result = "C";
                    break;
                case 13: result = "D";
                    break;
                case 14: result = "E";
                    break;
                case 15: result = "F";
                    break;
                case 16: result = "G";
                    break;
                case 17: result = "H";
                    break;
                case 18: result = "I";
                    break;
                case 19: result = "J";
                    break;
                case 20: result = "K";
                    break;
                case 21: result = "L";
                    break;
                case 22: result = "M";
                    break;
                case 23: result = "N";
                    break;
                case 24: result = "O";
                    break;
                case 25: result = "P";
                    break;
                case 26: result = "Q";
                    break;
                case 27: result = "R";
                    break;
                case 28: result="S";
                    break;
                case 29: result = "T";
                    break;
                case 30: result = "U";
                    break;
                case 31: result = "V";
                    break;
                case 32: result = "W";
                    break;
                case 33: result = "X";
                    break;
                case 34: result = "Y";
                    break;
                case 35: result = "Z";
                    break;
                case 36: result = "-";
                    break;
                case 37: result = ".";
                    break;
                case 38: result = " ";
                    break;
                case 39: result = "$";
                    break;
                case 40: result = "/";
                    break;
                case 41: result = "+";
                    break;
                case 42: result = "%";
                    break;
            }

            return result;
        }
        private int StringToNum(string str)
        {
            int result = 0;

            // Inverse of NumToString for single characters; anything not listed, lowercase
            // included, maps to 0, the same value as "0".
            switch (str)
            {
                case "0":
                    result = 0;
                    break;
                case "1":
                    result = 1;
                    break;
                case "2":
                    result = 2;
                    break;
                case "3":
                    result = 3;
                    break;
                case "4":
                    result = 4;
                    break;
                case "5":
                    result = 5;
                    break;
                case "6":
                    result = 6;
                    break;
                case "7":
                    result = 7;
                    break;
                case "8":
                    result = 8;
                    break;
                case "9":
                    result = 9;
                    break;
                case "A":
                    result = 10;
                    break;
                case "B":
                    result = 11;
                    break;
                case "C":
                    result = 12;
                    break;
                case "D":
                    result = 13;
                    break;
                case "E":
                    result = 14;
                    break;
                case "F":
                    result = 15;
                    break;
                case "G":
                    result = 16;
                    break;
                case "H":
                    result = 17;
                    break;
                case "I":
                    result = 18;
                    break;
                case "J":
                    result = 19;
                    break;
                case "K":
                    result = 20;
                    break;
                case "L":
                    result = 21;
                    break;
                case "M":
                    result = 22;
                    break;
                case "N":
                    result = 23;
                    break;
                case "O":
                    result = 24;
                    break;
                case "P":
                    result = 25;
                    break;
                case "Q":
                    result = 26;
                    break;
                case "R":
                    result = 27;
                    break;
                case "S":
                    result = 28;
                    break;
                case "T":
                    result = 29;
                    break;
                case "U":
                    result = 30;
                    break;
                case "V":
                    result = 31;
                    break;
                case "W":
                    result = 32;
                    break;
                case "X":
                    result = 33;
                    break;
                case "Y":
                    result = 34;
                    break;
                case "Z":
                    result = 35;
                    break;
                case "-":
                    result = 36;
                    break;
                case ".":
                    result = 37;
                    break;
                case " ":
                    result = 38;
                    break;
                case "$":
                    result = 39;
                    break;
                case "/":
                    result = 40;
                    break;
                case "+":
                    result = 41;
                    break;
                case "%":
                    result = 42;
                    break;
            }

            return result;
        }

        #endregion
    }
}
