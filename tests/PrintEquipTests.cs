/*
 * Drives each print equipment class through Open, print and Colse against temporary template
 * files, with Console output captured. Each test checks the returned flag and the printed "path
 * field=value" line. The tests expect success only when the template names every field the
 * equipment fills. They expect failure for a missing template, an unknown code type and a
 * parameter object of the wrong class.
 */
using System;
using Xunit;

namespace BarTenderPrint.Tests
{
    public class PrintEquipTests
    {
        /// <summary>
        /// This prefix contains no asterisks, unlike the code-type fixture, so the expected codes
        /// carry no separators from it.
        /// </summary>
        static barcodLable Label(string codeType)
        {
            return new barcodLable
            {
                Date = new DateTime(2024, 11, 15),
                ShiftNo = "A",
                SerialNum = "12",
                PreString = "K",
                PrintType = "2",
                codeType = codeType
            };
        }

        /// <summary>
        /// The template path and the parameter object are set before Open, then Open, print and
        /// Colse run in that order inside one capture. The flag is copied out of the closure
        /// because Run returns only the text.
        /// </summary>
        static bool Print(PrintEquip equip, string template, object para, out string output)
        {
            bool printed = false;
            equip.tempPath = template;
            equip.ParaClass = para;
            output = ConsoleCapture.Run(() =>
            {
                equip.Open();
                printed = equip.print();
                equip.Colse();
            });
            return printed;
        }

        [Fact]
        public void BarcodeEquip_FillsCode0FromTheNamedCodeType()
        {
            string template = ConsoleCapture.Template("code0");

            bool printed = Print(new barcodePrintEquip(), template, Label("115"), out string output);

            Assert.True(printed);
            Assert.Contains(template + " code0=241115CA0012", output);
        }

        [Fact]
        public void QRCodeEquip_FillsOneSubstringPerPart()
        {
            string template = ConsoleCapture.Template("code0", "code1", "code2");

            bool printed = Print(new QRCodePrintEquip(), template, Label("103"), out string output);

            Assert.True(printed);
            // The codeType103 string splits on commas into three parts, and the parts fill code0,
            // code1 and code2 in order.
            Assert.Contains(template + " code0=0000000K7BF1012 code1=7BF code2=1012", output);
        }

        [Fact]
        public void QRCodeEquip_FailsWhenTheTemplateLacksAPart()
        {
            // A template that names only two of the three parts makes the whole print fail rather
            // than fill part of the label.
            bool printed = Print(new QRCodePrintEquip(), ConsoleCapture.Template("code0", "code1"), Label("103"), out string output);

            Assert.False(printed);
            Assert.Contains("下传参数失败", output);
        }

        [Fact]
        public void BarcodeEquip_FailsWithoutCode0()
        {
            bool printed = Print(new barcodePrintEquip(), ConsoleCapture.Template("Date"), Label("115"), out string output);

            Assert.False(printed);
            Assert.Contains("下传参数失败", output);
        }

        [Fact]
        public void NamePlateEquip_FailsWithoutAnMLable()
        {
            // Passing a BoxLable gives the nameplate equipment no MLable, so passing the
            // parameters fails.
            bool printed = Print(new NamePlatePrintEquip(), ConsoleCapture.Template("code0"), new BoxLable(), out string output);

            Assert.False(printed);
            Assert.Contains("下传参数失败", output);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void UnknownCodeType_PrintsNothing(bool qr)
        {
            PrintEquip equip = qr ? new QRCodePrintEquip() : new barcodePrintEquip();

            // No class exists for code type 999, so no field is written and print returns false.
            bool printed = Print(equip, ConsoleCapture.Template("code0"), Label("999"), out string output);

            Assert.False(printed);
            Assert.Contains("未找到动态生成类", output);
            Assert.DoesNotContain("code0=", output);
        }

        [Fact]
        public void MissingTemplate_PrintsNothing()
        {
            // The missing-file message includes the exact path that was given.
            bool printed = Print(new barcodePrintEquip(), "/nonexistent/label.txt", Label("115"), out string output);

            Assert.False(printed);
            Assert.Contains("未找到文件/nonexistent/label.txt", output);
        }
    }
}
