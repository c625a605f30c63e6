/*
 * Checks each code type's output string against fixed label fields. The implementation is found by
 * reflection as the class named "codeType" plus the label's codeType value. One theory covers
 * every format with the same label, a second varies the year and the prefix, and a third checks
 * that an unset Date is replaced in place by the current time.
 */
using System;
using BarTenderPrint.codeType;
using Xunit;

namespace BarTenderPrint.Tests
{
    public class CodeTypeTests
    {
        /// <summary>
        /// The shared fixture fixes the date and time, shift "A", serial "12", a prefix containing
        /// asterisks, and print type "2". The expected strings show the serial padded to three or
        /// four digits, depending on the format.
        /// </summary>
        static barcodLable Label(string codeType)
        {
            return new barcodLable
            {
                Date = new DateTime(2024, 11, 15, 8, 5, 0),
                ShiftNo = "A",
                SerialNum = "12",
                PreString = "K*1*Z",
                EndString = "E",
                PrintType = "2",
                codeType = codeType
            };
        }

        [Theory]
        [InlineData("13", "K*1*Z241115012E,241115012")]
        [InlineData("14", "K*1*Z2411150805*A2241115012E8*0*")]
        [InlineData("101", "T2411150001012")]
        [InlineData("102", "K*1*Z151124*757 N5WOBF0012+E,*757 N5WOBF0012+*,OBF0012,24.11.15,D012")]
        [InlineData("103", "0000000K*1*Z7BF1012,7BF,1012")]
        [InlineData("105", "K*1*Z2411153A0012E,0012")]
        [InlineData("106", "K*1*ZRBF7012,2411150012,2024-11-15")]
        [InlineData("107", "K*1*Z241115,241115")]
        [InlineData("108", "*K*1*Z2411150805*2411153A012*示例地址*1*  *3*0*,012")]
        [InlineData("109", "K*1*ZRB15012,241115CA,2024-11-15")]
        [InlineData("110", "K*1*ZRB15CA0012")]
        [InlineData("111", "K*1*Z241115D00012,K*1*Z241115D00012,241115")]
        [InlineData("112", "24#F#320#A#CA0012,0012")]
        [InlineData("113", "K*1*ZE")]
        [InlineData("114", "K*1*ZRBF3A0012")]
        [InlineData("115", "241115CA0012")]
        [InlineData("116", "2411153A0012")]
        [InlineData("117", "K*1*ZR111501AE,")]
        [InlineData("118", "K*1*Z2411150012,")]
        [InlineData("119", "K*1*ZR111500012DE,241115CA0012")]
        [InlineData("120", "K*1*ZE,")]
        [InlineData("121", "K*1*ZCARBF0012,2411150012,2024-11-15")]
        [InlineData("122", "K*1*ZCARBF0012,2411150012,2024-11-15")]
        [InlineData("123", "K*1*Z241115010012E,K*1*Z241115010012E")]
        [InlineData("124", "K*1*Z241115010012E,K*1*Z241115010012E")]
        public void GetBarcode_BuildsEachFormat(string codeType, string expected)
        {
            Assert.Equal(expected, Build(Label(codeType)));
        }

        static string Build(barcodLable label)
        {
            // GetType returns null for an unknown suffix, and CreateInstance then throws, so a
            // missing class fails the test instead of being skipped.
            Type type = typeof(ICodeType).Assembly.GetType("BarTenderPrint.codeType.codeType" + label.codeType);
            ICodeType code = (ICodeType)Activator.CreateInstance(type);

            string barcode = null;
            // Console is redirected only for the duration of the call. The barcode leaves through
            // the closure, and any captured text is discarded.
            ConsoleCapture.Run(() => barcode = code.GetBarcode(label));
            return barcode;
        }

        // 2030 is year letter Y, not 2025's S. In codeType14, T counts 26 and a remainder of 26
        // is written T: T + E + R + B + F = 26 + 14 + 24 + 11 + 15 = 90, 90 % 32 = 26.
        [Theory]
        [InlineData("106", "K*1*Z", 2030, "K*1*ZYBF7012,3011150012,2030-11-15")]
        [InlineData("121", "K*1*Z", 2030, "K*1*ZCAYBF0012,3011150012,2030-11-15")]
        [InlineData("122", "K*1*Z", 2030, "K*1*ZCAYBF0012,3011150012,2030-11-15")]
        [InlineData("14", "T*1*E", 2024, "T*1*E2411150805*A2241115012ET*0*")]
        public void GetBarcode_CodesYearAndCheckLetters(string codeType, string preString, int year, string expected)
        {
            // Only the prefix and the year change from the shared label, so any difference between
            // the expected strings comes from the year letter and, for codeType14, the check
            // letter.
            barcodLable label = Label(codeType);
            label.PreString = preString;
            label.Date = new DateTime(year, 11, 15, 8, 5, 0);

            Assert.Equal(expected, Build(label));
        }

        // An unset Date falls back to the current time before the code is built.
        [Theory]
        [InlineData("13", "2")]
        [InlineData("14", "2")]
        [InlineData("101", "2")]
        [InlineData("102", "2")]
        [InlineData("105", "2")]
        [InlineData("107", "2")]
        [InlineData("108", "2")]
        [InlineData("109", "2")]
        [InlineData("110", "2")]
        [InlineData("115", "2")]
        [InlineData("117", "0")]
        [InlineData("118", "2")]
        [InlineData("119", "2")]
        [InlineData("121", "2")]
        [InlineData("122", "2")]
        [InlineData("123", "2")]
        [InlineData("124", "2")]
        public void GetBarcode_UnsetDateIsNow(string codeType, string printType)
        {
            barcodLable unset = Label(codeType);
            // default(DateTime) marks the date as unset. The builder is expected to write the
            // current time back into this same label object, and the assertion below reads it from
            // there.
            unset.Date = default(DateTime);
            unset.PrintType = printType;

            string barcode = Build(unset);

            // Only the date part is compared, because the time of day at which the builder ran is
            // not known.
            Assert.Equal(DateTime.Today, unset.Date.Date);
            barcodLable dated = Label(codeType);
            // A second label fixed to the time the first one received must give the same string,
            // which shows the fallback is the only difference.
            dated.Date = unset.Date;
            dated.PrintType = printType;
            Assert.Equal(Build(dated), barcode);
        }
    }
}
