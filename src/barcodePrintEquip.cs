/*
 * Fills a barcode template from a barcodLable. It uses the same name-based encoder lookup as the
 * QR printer, but puts the encoder's whole output, commas included, into the single substring
 * code0.
 */
using System;

using System.Reflection;
using Seagull.BarTender.Print;
using BarTenderPrint.codeType;
using Zenrolor.Compressor.Data;

namespace BarTenderPrint
{
    //条码打印设备
    public class barcodePrintEquip : PrintEquip
    {
        public override bool AddPara()
        {
            barcodLable LableInfo = this.ParaClass as barcodLable;
            if (LableInfo != null)
            {

                try
                {
                    ICodeType newClassInterface = DynamicClass(LableInfo.codeType);
                    if (newClassInterface == null)
                    {
                        Console.WriteLine("未找到动态生成类");
                        return false;
                    }
                    string barcode = newClassInterface.GetBarcode(LableInfo);

                    // Unlike QRCodePrintEquip, the string is not split, so a multi-part encoder
                    // output is printed as one value.
                    this.EngineFormat.SubStrings["code0"].Value = barcode;
                    return true;

                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    return false;
                }

            }
            else
            {
                return false;
            }
        }

        private ICodeType DynamicClass(string codeType)
        {
            Assembly asm = Assembly.GetExecutingAssembly();

            string className = "BarTenderPrint.codeType.codeType" + codeType;
            Console.WriteLine("动态生成类：" + className);

            // The second argument makes the type-name match ignore case. A missing type yields
            // null, and exceptions thrown here propagate to AddPara's catch.
            Object newClass = asm.CreateInstance(className, true);

            return newClass as ICodeType;

        }
    }
}
