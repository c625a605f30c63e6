/*
 * Fills a nameplate template from an MLable. One code string, built from date, shop, shift and
 * serial number, goes into "code0", and the month and day go into "Date" when HasDate is set.
 */
using System;
using Seagull.BarTender.Print;

namespace BarTenderPrint
{
    //铭牌标签打印
    public class NamePlatePrintEquip : PrintEquip
    {
        public override bool AddPara()
        {
            MLable plateLable = this.ParaClass as MLable;
            if (plateLable != null)
            {
                // Example: Date 2024-03-15, ShopID "07", ShiftNO "B" and serialNum "0012" give
                // "24031507B0012", or "A24031507B0012" when HasA is true.
                string code = plateLable.Date.ToString("yyMMdd") + plateLable.ShopID + plateLable.ShiftNO + plateLable.serialNum;
                string dateStr = plateLable.Date.ToString("MMdd");
                if (plateLable.HasA)
                {
                    code = "A" + code;
                }
                try
                {
                    // A template with no named substrings is reported as success without anything
                    // being written.
                    if (this.EngineFormat.SubStrings.Count == 0)
                    {
                        return true;
                    }
                    this.EngineFormat.SubStrings["code0"].Value = code;
                    if (plateLable.HasDate)
                    {
                        this.EngineFormat.SubStrings["Date"].Value = dateStr;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    // An error from the engine, such as a missing substring name, lands here and
                    // returns false, so print() does not print.
                    Console.WriteLine("铭牌打印错误" + ex.ToString());
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
