/*
 * Builds the readable and barcode strings for two label kinds and returns them in a BigLableInfo:
 * BarcodeManager works from a barcodeLable and BigLableManager from a BigLable. Each manager first
 * builds a check string from label fields plus an encoded date. It turns every character of that
 * string into a number: digits count as themselves, other characters go through the EncheckCode
 * enum, and unparseable ones count as 0. The numbers are summed modulo 36, and the remainder is
 * mapped back through EncheckCode to give the check code. Only after that is the product string
 * assembled, because it reads the date string that the check step leaves in the shared
 * BigLableInfo, and for BarcodeManager also the check code.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;

using Zenrolor.Compressor.Data;

using Seagull.BarTender.Print;
using ICSharpCode.Core;
using BarTenderPrint.codeType;

namespace BarTenderPrint
{
    /// <summary>
    /// 条码相关
    /// </summary>
    public class BigLableInfo
    {
        /// <summary>
        /// Product string with every space removed; getProductInfo sets it and also returns it.
        /// </summary>
        public string barcode
        {
            get;
            set;
        }
        /// <summary>
        /// 下传打印的字符串
        /// </summary>
        public string ProductInfo
        {
            get;
            set;
        }
        /// <summary>
        /// 校验码
        /// </summary>
        public string CheckCode
        {
            get;
            set;
        }
        /// <summary>
        /// 校验原码
        /// </summary>
        public string CheckCodeString
        {
            get;
            set;
        }
        //年月日日期
        public string DateString
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Computes the check code and product string for a barcodeLable. One instance holds a single
    /// BigLableInfo, so repeated ConfigBigLableInfo calls overwrite the same result object.
    /// </summary>
    public class BarcodeManager
    {
        private barcodeLable label;
        private BigLableInfo labelinfo;
        /// <summary>
        /// The label is kept by reference, and getdateString writes the current time back into its
        /// Date when that is unset.
        /// </summary>
        public BarcodeManager(barcodeLable bL)
        {
            label = bL;
            labelinfo = new BigLableInfo();
        }

        /// <summary>
        /// 获得小条码数据
        /// </summary>
        public BigLableInfo ConfigBigLableInfo()
        {
            // Must run before getProductInfo, because check sets DateString and CheckCode. Without
            // it those fields are null, and StringBuilder.Append of a null string adds nothing.
            check();
            getProductInfo();
            return labelinfo;

        }
        /// <summary>
        /// 得到产品信息ProductInfo
        /// </summary>
        /// <returns></returns>
        public string getProductInfo()
        {
            // Fields are separated by two spaces in ProductInfo. The barcode below is that text
            // with every space removed, which also drops any space inside a field value.
            StringBuilder bd = new StringBuilder();

            bd.Append(label.traceCode).Append("  ");//追溯信息
            bd.Append(label.traceClass).Append("  ");//追溯类型
            bd.Append(label.Supplier).Append("  ");//供应商
            // DateString and CheckCode come from check(). Called on its own, this method uses
            // whatever an earlier check left in labelinfo.
            bd.Append(labelinfo.DateString).Append("  ");//日期

            bd.Append(label.SerialNum).Append("  ");//序列号
            bd.Append(labelinfo.CheckCode).Append("  ");//校验

            bd.Append(label.Return).Append("  ");//返修次数

            labelinfo.ProductInfo = bd.ToString();

            // For example, traceCode "47" and traceClass "032" appear as "47  032  " in
            // ProductInfo and as "47032" here.
            labelinfo.barcode = labelinfo.ProductInfo.Replace(" ", "");
            Console.WriteLine("条码" + labelinfo.barcode + "  校验码" + labelinfo.CheckCode);

            return labelinfo.barcode;
        }
        /// <summary>
        /// 校验值计算
        /// </summary>
        /// <returns></returns>
        private void check()
        {
            // Fills CheckCodeString and DateString first, because GetCheckCodeList reads
            // CheckCodeString.
            GetCheckCode();

            List<int> numList = GetCheckCodeList();

            int num = 0;
            foreach (int n in numList)
            {
                num += n;
            }
            // Example: a per-character sum of 40 gives 40 % 36 = 4, which is cast to EncheckCode.
            // Enum ToString yields the member name, or the number's digits when no member has that
            // value.
            int check = num % 36;
            Console.WriteLine("校验值" + check);
            EncheckCode enCheckCode = (EncheckCode)check;
            // CheckCode is the text of that enum value, and getProductInfo appends it after the
            // serial number.
            labelinfo.CheckCode = enCheckCode.ToString();
            Console.WriteLine("校验码：" + labelinfo.CheckCode);

        }
        /// <summary>
        /// 得到用于校验得到字符串
        /// </summary>
        public void GetCheckCode()
        {
            // The check string uses the same first five fields and separators as ProductInfo, but
            // without the check code and the repair count.
            StringBuilder bd = new StringBuilder();
            bd.Append(label.traceCode).Append("  ");//追溯信息
            bd.Append(label.traceClass).Append("  ");//追溯类型
            bd.Append(label.Supplier).Append("  ");//供应商
            // The encoded date is computed once here and stored, so getProductInfo reuses the same
            // value instead of recomputing it.
            labelinfo.DateString = getdateString();

            bd.Append(labelinfo.DateString).Append("  ");//日期
            bd.Append(label.SerialNum).Append("  ");//序列号
            // Only hyphens are removed, so the two-space separators stay in CheckCodeString. Each
            // space later scores 0 because it is neither a digit nor a name Enum.Parse accepts.
            labelinfo.CheckCodeString = bd.ToString().Replace("-", "");
            Console.WriteLine("校验字符串：" + labelinfo.CheckCodeString);

        }

        //获得校验值字符串
        private List<int> GetCheckCodeList()//分成单个字符串，获得所有字符串校验码的加法
        {
            // One entry per character of CheckCodeString, in order. The list is only summed, so
            // the order does not change the result.
            List<int> checkList = new List<int>();
            string check_me;
            for (int i = 0; i < labelinfo.CheckCodeString.Length; i++)
            {
                check_me = labelinfo.CheckCodeString.Substring(i, 1);
                int numc = -1;
                // Digits count as their own value; for example, "47032" contributes 4+7+0+3+2 =
                // 16.
                if (Int32.TryParse(check_me, out numc))
                {
                    checkList.Add(numc);
                }
                else
                {
                    // The return value is ignored. On failure TryToEnCheck sets numc to 0, so that
                    // character adds nothing to the sum.
                    TryToEnCheck(check_me, out numc);
                    checkList.Add(numc);
                }
            }
            return checkList;
        }
        /// <summary>
        /// 获得校验码字符串的效验码
        /// </summary>
        /// <param name="sub"></param>
        /// <param name="check"></param>
        /// <returns></returns>
        private bool TryToEnCheck(string sub, out int check)
        {
            try
            {
                // The parse ignores case, so "d" and "D" give the same value. Digits never reach
                // this point because Int32.TryParse handles them first.
                EncheckCode enCheck = (EncheckCode)Enum.Parse(typeof(EncheckCode), sub, true);
                check = (int)enCheck;
                return true;
            }
            catch
            {
                // Any parse failure, whitespace included, is scored as 0.
                check = 0;
                return false;
            }
        }
        /// <summary>
        /// 获得日期字符串
        /// </summary>
        private string getdateString()
        {
            // An unset Date (DateTime.MinValue) falls back to the current date.
            if (label.Date == DateTime.MinValue)
            {
                label.Date = DateTime.Now;
            }
            int year = label.Date.Year;
            int month = label.Date.Month;
            int day = label.Date.Day;
            string datestr = "";
            try
            {
                // Year and month are turned into text by casting to the EnYear and EnMonth enums,
                // and the day goes through GetEncodeDate. An int cast to an enum with no matching
                // member prints as its number.
                datestr = ((EnYear)year).ToString();//年
                datestr += ((EnMonth)month).ToString();//月
                datestr += GetEncodeDate(day);//日

            }
            catch
            {


            }
            return datestr;
        }
        private string GetEncodeDate(int day)
        {
            // Days 1–9 are written as a single digit, and days 10–31 use the name of the Endate
            // member with that value.
            if (day > 9)
            {
                return ((Endate)day).ToString();
            }
            else
            {
                return day.ToString();
            }
        }
    }



    /// <summary>
    /// Same check-code procedure as BarcodeManager, but over a BigLable. The check string is
    /// supplier, part number and date with no separators. The product string lists supplier, part
    /// number, date, serial number, SoftVersion and yieldly.
    /// </summary>
    public class BigLableManager
    {

        private BigLable label;
        private BigLableInfo labelinfo;
        public BigLableManager(BigLable bL)
        {
            label = bL;
            labelinfo = new BigLableInfo();
        }

        /// <summary>
        /// 获得大条码数据
        /// </summary>
        public BigLableInfo ConfigBigLableInfo()
        {
            // Same order rule as in BarcodeManager: check sets DateString, which getProductInfo
            // then appends.
            check();
            getProductInfo();
            return labelinfo;

        }
        /// <summary>
        /// 得到产品信息ProductInfo
        /// </summary>
        /// <returns></returns>
        public string getProductInfo()
        {
            StringBuilder bd = new StringBuilder();
            bd.Append(label.Supplier).Append("  ");
            bd.Append(label.partNum).Append("  ");
            bd.Append(labelinfo.DateString).Append("  ");
            bd.Append(label.serialNum).Append("  ");
            bd.Append(label.SoftVersion).Append("  ");
            bd.Append(label.yieldly).Append("  ");

            // CheckCode is left in labelinfo but is not part of this product string.
            labelinfo.ProductInfo = bd.ToString();

            // Stripping spaces also closes the gap inside the default SoftVersion "SW-1.3 HW-1.3",
            // which appears as "SW-1.3HW-1.3" in the barcode.
            labelinfo.barcode = labelinfo.ProductInfo.Replace(" ", "");
            return labelinfo.barcode;
        }
        /// <summary>
        /// 校验值计算
        /// </summary>
        /// <returns></returns>
        private void check()
        {
            GetCheckCode();

            List<int> numList = GetCheckCodeList();

            int num = 0;
            foreach (int n in numList)
            {
                num += n;
            }
            // Same modulo-36 reduction and enum mapping as BarcodeManager.check.
            int check = num % 36;
            EncheckCode enCheckCode = (EncheckCode)check;
            labelinfo.CheckCode = enCheckCode.ToString();
        }
        /// <summary>
        /// 得到用于校验得到字符串
        /// </summary>
        public void GetCheckCode()
        {
            // There are no separators here, so unlike the small-label check string there are no
            // spaces scoring 0.
            StringBuilder bd = new StringBuilder();
            bd.Append(label.Supplier);//供应商
            bd.Append(label.partNum);//部品编码
            labelinfo.DateString = getdateString();
            bd.Append(labelinfo.DateString);//日期

            // Hyphens are dropped before scoring; for example, the default partNum "S00-1001415AB"
            // is scored as "S001001415AB".
            labelinfo.CheckCodeString = bd.ToString().Replace("-", "");

        }
        //获得校验值字符串
        private List<int> GetCheckCodeList()//分成单个字符串，获得所有字符串校验码的加法
        {
            List<int> checkList = new List<int>();
            string check_me;
            for (int i = 0; i < labelinfo.CheckCodeString.Length; i++)
            {
                check_me = labelinfo.CheckCodeString.Substring(i, 1);
                int numc = -1;
                if (Int32.TryParse(check_me, out numc))
                {
                    checkList.Add(numc);
                }
                else
                {
                    // Failed parses score 0, as in the other manager.
                    TryToEnCheck(check_me, out numc);
                    checkList.Add(numc);
                }
            }
            return checkList;
        }
        /// <summary>
        /// 获得校验码字符串的效验码
        /// </summary>
        /// <param name="sub"></param>
        /// <param name="check"></param>
        /// <returns></returns>
        private bool TryToEnCheck(string sub, out int check)
        {
            try
            {
                EncheckCode enCheck = (EncheckCode)Enum.Parse(typeof(EncheckCode), sub, true);
                check = (int)enCheck;
                return true;
            }
            catch
            {
                check = 0;
                return false;
            }
        }
        /// <summary>
        /// 获得日期字符串
        /// </summary>
        private string getdateString()
        {
            // An unset Date (DateTime.MinValue) is replaced by the current time and written back
            // to the BigLable.
            if (label.Date == DateTime.MinValue)
            {
                label.Date = DateTime.Now;
            }
            int year = label.Date.Year;
            int month = label.Date.Month;
            int day = label.Date.Day;
            string datestr = "";
            try
            {
                // Same encoding as BarcodeManager.getdateString: the EnYear name for the year, the
                // EnMonth name for the month, then GetEncodeDate for the day.
                datestr = ((EnYear)year).ToString();//年
                datestr += ((EnMonth)month).ToString();//月
                datestr += GetEncodeDate(day);//日

            }
            catch
            {


            }
            return datestr;
        }
        private string GetEncodeDate(int day)
        {
            // Days above 9 use the Endate member name, and single-digit days stay as digits.
            if (day > 9)
            {
                return ((Endate)day).ToString();
            }
            else
            {
                return day.ToString();
            }
        }
    }
}
