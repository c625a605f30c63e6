/*
 * Fills a QR-code template from a barcodLable. The label's codeType picks an ICodeType encoder
 * class by name through reflection, and the encoder returns one comma-separated string. Each piece
 * goes, in order, into the template substrings code0, code1 and so on. If the encoder is missing
 * or a field cannot be written, AddPara returns false and print() skips printing.
 */
using System;

using System.Reflection;
using Seagull.BarTender.Print;
using BarTenderPrint.codeType;

using Zenrolor.Compressor.Data;

namespace BarTenderPrint
{
    //二维码标签打印
    public class QRCodePrintEquip : PrintEquip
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
                    // With codeType102 the string has five parts, filling code0 to code4;
                    // codeType103 gives three, filling code0 to code2. The template therefore
                    // needs a substring name for each part.
                    string[] code = barcode.Split(',');
                    if (code.Length < 1)
                    {
                        Console.WriteLine("字符串返回为空");

                        return false;
                    }
                    this.EngineFormat.SubStrings["code0"].Value = code[0];
                    if (code.Length > 1)
                    {
                        for (int i = 1; i < code.Length; i++)
                        {
                            string subname = "code" + i.ToString();
                            this.EngineFormat.SubStrings[subname].Value = code[i];
                        }
                    }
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
            try
            {
                Assembly asm = Assembly.GetExecutingAssembly();

                // Example: CodeType "103" gives "BarTenderPrint.codeType.codeType103". This lookup
                // is case-sensitive, and CreateInstance returns null when no such type exists,
                // which AddPara reports as failure.
                string className = "BarTenderPrint.codeType.codeType" + codeType;
                Console.WriteLine("动态生成类：" + className);

                return asm.CreateInstance(className) as ICodeType;


            }
            catch (Exception)
            {
                return null;
            }
           
        }
    }
}
