using System;
using BarTenderPrint.codeType;
using Xunit;

namespace BarTenderPrint.Tests
{
    public class CodeTypeTests
    {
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
            Type type = typeof(ICodeType).Assembly.GetType("BarTenderPrint.codeType.codeType" + codeType);
            ICodeType code = (ICodeType)Activator.CreateInstance(type);

            string barcode = null;
            ConsoleCapture.Run(() => barcode = code.GetBarcode(Label(codeType)));

            Assert.Equal(expected, barcode);
        }
    }
}
