/*
 * Prints the carton label: it writes the machine name from a BoxLable into the template substring
 * named "CheckCode". It reports failure when the parameter object is not a BoxLable.
 */
using System;
using Seagull.BarTender.Print;
using ICSharpCode.Core;

namespace BarTenderPrint
{
    //纸箱标签打印
    public class CartonPrintEquip : PrintEquip
    {
        public override bool AddPara()
        {
            BoxLable cartonLable = this.ParaClass as BoxLable;
            if (cartonLable != null)
            {

                //判断制造所
                Console.WriteLine("名称：" + cartonLable.MachineNam);
                // The "CheckCode" field receives the machine name, not a computed value.
                this.EngineFormat.SubStrings["CheckCode"].Value = cartonLable.MachineNam;
                return true;
            }
            else
            {
                Console.WriteLine("纸箱标签参数错误");
                return false;
            }
        }
    }
}
