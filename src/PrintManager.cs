/*
 * Drives one print run for a scanned barcode. It looks up the machine's settings in the database
 * and derives a serial number and production date from the part barcode. It then fills the
 * nameplate, carton and barcode label objects and sends them to the matching PrintEquip
 * subclasses. The nameplate prints whenever a nameplate template is configured; after that, at
 * most one of the carton, barcode or QR labels prints, chosen by the PrintType column and using
 * the TMTemplate path. Lookup and date failures are logged and fall back to empty settings or the
 * current time.
 */
using System;

using System.Data.SqlClient;
using System.Data.Common;
using Zenrolor.Compressor.Data;
using System.Data;
using ICSharpCode.Core;

namespace BarTenderPrint
{
    //打印机管理
    public class PrintManager
    {
        /// <summary>
        /// Machine is only written to the console; the machine used for the lookup comes from the
        /// barcode.
        /// </summary>
        public void Print(string barcode, int Machine, string ShiftID)
        {
            MLable mLableInfo = new MLable();
            BoxLable boxLableInfo = new BoxLable();
            barcodLable barcodeInfo = new barcodLable();
            string printType="";// 1纸箱标签 0条码标签 2二维码标签
            string semibarcode="";//半部件条码
            string ProductType = "";
            string serialcode = "";
            DbHandler CommonDbHandler = new DbHandler();

            //全局条码
            string machineId = CommonDbHandler.GetProductInfoByBarCode(barcode);

            try
            {
                // int.Parse throws when the lookup returns null or non-numeric text. The catch
                // logs it, every template path stays unset, and nothing prints.
                DataTable dt = CommonDbHandler.GetCurrentMachine(int.Parse(machineId));
                if (dt != null && dt.Rows.Count > 0)
                {
                    ProductType = dt.Rows[0]["ProductType"].ToString();
                    printType = dt.Rows[0]["PrintType"].ToString();
                    mLableInfo.ShopID = dt.Rows[0]["ShopID"].ToString();
                    // The flag columns are converted to short and compared with 1, so any other
                    // value means false.
                    mLableInfo.HasA = Convert.ToInt16(dt.Rows[0]["HasA"]) == 1;
                    mLableInfo.HasDate = Convert.ToInt16(dt.Rows[0]["HasDate"]) == 1;
                     mLableInfo.TempName= dt.Rows[0]["MPTemplate"].ToString();
                    boxLableInfo.MachineNam = dt.Rows[0]["ProductName"].ToString();
                    barcodeInfo.PreString = dt.Rows[0]["Prefix"].ToString();
                    barcodeInfo.EndString = dt.Rows[0]["Suffix"].ToString();
                    barcodeInfo.TempName = dt.Rows[0]["TMTemplate"].ToString();
                    barcodeInfo.codeType = dt.Rows[0]["CodeType"].ToString();

                }
                else { Console.WriteLine("未找到该机种信息"); }
            }
            catch (Exception ex)
            {
                LoggingService.Debug(ex.ToString());
            }

            Console.WriteLine("机种ID:" + Machine.ToString() + "打印类别：" + printType);

            string semiDate = "";
            DateTime dateTime = DateTime.Now;
            // With no barcode, the serial number falls back to "0001". The semiDate set here is
            // overwritten by the date step below, which for an empty part barcode also gives the
            // current time.
            if (string.IsNullOrEmpty(barcode))
            {
                serialcode = "0001";
                semiDate = System.DateTime.Now.ToString();
                Console.WriteLine("半部件条码为空");
            }
            else
            {
                semibarcode = CommonDbHandler.GetMbarcode(barcode);//半部件条码查询

                // The serial number is the last 4 characters of the part barcode, padded with
                // zeros when it is shorter.
                serialcode = "0000" + semibarcode;
                // Example: "X2403150012" becomes "0000X2403150012", which keeps "0012". An empty
                // or null lookup result gives "0000".
                serialcode = serialcode.Substring(serialcode.Length - 4, 4);
            }

            Console.WriteLine("半部件条码：" + semibarcode);

            //半部件条码时间
            try
            {
                // A part barcode shorter than 7 characters makes getDateString throw. That, or
                // text Convert.ToDateTime cannot parse, lands in the catch, which uses the current
                // time.
                semiDate = getDateString(semibarcode);
                dateTime = Convert.ToDateTime(semiDate);
            }
            catch(Exception ex)
            {
                dateTime = System.DateTime.Now;
                LoggingService.Debug(ex.ToString());
            }

            // The barcode/QR object receives the raw ShiftID, while the nameplate gets the A/B/C
            // letter from getShift.
            barcodeInfo.PrintType = printType;
            barcodeInfo.SerialNum = serialcode;
            barcodeInfo.ShiftNo = ShiftID;
            barcodeInfo.Date = dateTime;

            mLableInfo.PrintType = printType;
            mLableInfo.serialNum = serialcode;
            mLableInfo.ShiftNO = getShift(ShiftID);
            mLableInfo.Date = dateTime;

            // An empty PrintType, as when no machine row was found, leaves 0, which selects the
            // barcode-label branch.
            int printTypeId = 0;
            if (!string.IsNullOrEmpty(printType))
            {
                printTypeId = Convert.ToInt32(printType);
            }
            

            // Nameplate printing does not depend on PrintType; it runs first whenever MPTemplate
            // is set.
            if (!string.IsNullOrEmpty(mLableInfo.TempName))
            {
                try
                {
                    Console.WriteLine("开始打印铭牌");
                    PrintEquip equip = new NamePlatePrintEquip();
                    equip.tempPath = mLableInfo.TempName;
                    equip.ParaClass = mLableInfo;
                    // Open's result is not checked. If it fails, EngineFormat stays null and
                    // print() returns false without printing. Each PrintEquip starts its own
                    // engine, and Colse stops it.
                    equip.Open();
                    equip.print();
                    equip.Colse();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
            // The carton, barcode and QR branches all take their template path from TMTemplate,
            // but the carton branch passes boxLableInfo as its parameters.
            if (!string.IsNullOrEmpty(barcodeInfo.TempName))
            {
                //新的打印方式
                if (printTypeId == 1)
                {
                    try
                    {
                        Console.WriteLine("开始打印纸箱标签");
                        PrintEquip equip1 = new CartonPrintEquip();
                        equip1.tempPath = barcodeInfo.TempName;
                        equip1.ParaClass = boxLableInfo;
                        equip1.Open();
                        equip1.print();
                        equip1.Colse();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                }
                else if (printTypeId == 0)
                {
                    try
                    {
                        Console.WriteLine("开始打印条码标签");
                        // Barcode and QR labels share the same barcodLable and differ only in how
                        // the equip handles the encoder's output.
                        PrintEquip equip2 = new barcodePrintEquip();
                        equip2.tempPath = barcodeInfo.TempName;
                        equip2.ParaClass = barcodeInfo;
                        equip2.Open();
                        equip2.print();
                        equip2.Colse();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                }
                else if (printTypeId == 2)
                {
                    try
                    {
                        Console.WriteLine("开始打印二维码标签");
                        PrintEquip equip3 = new QRCodePrintEquip();
                        equip3.tempPath = barcodeInfo.TempName;
                        equip3.ParaClass = barcodeInfo;
                        equip3.Open();
                        equip3.print();
                        equip3.Colse();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Builds "20yy-MM-dd" from characters 1 to 6 of the barcode, so a barcode starting
        /// "X240315" yields "2024-03-15", for Convert.ToDateTime.
        /// </summary>
        private string getDateString(string semiBarcode)
        {
            // Starting with "20" fixes the century, so the two year digits are read as 20yy.
            string datestr = "20";
            if (string.IsNullOrEmpty(semiBarcode))
            {
                // An empty part barcode gives the current time as text, which Convert.ToDateTime
                // reads back.
                datestr = System.DateTime.Now.ToString();
            }
            else
            {
                // Substring throws ArgumentOutOfRangeException when the barcode is shorter than 7
                // characters, and the caller catches it.
                string year = semiBarcode.Substring(1, 2);
                string month = semiBarcode.Substring(3, 2);
                string day = semiBarcode.Substring(5, 2);
                datestr = datestr + year + "-" + month + "-" + day;
            }



            return datestr;
        }
        /// <summary>
        /// Maps "01", "02" and "03" to "A", "B" and "C"; any other input, null included, yields
        /// "A".
        /// </summary>
        private string getShift(string shift)
        {
            string shiftstr = "A";
            switch (shift)
            {
                case "01":
                    shiftstr = "A";
                    break;
                case "02":
                    shiftstr = "B";
                    break;
                case "03":
                    shiftstr = "C";
                    break;
                default:
                    break;
            }
            return shiftstr;
        }
    }
}
