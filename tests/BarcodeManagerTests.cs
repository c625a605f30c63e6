using System;
using Xunit;

namespace BarTenderPrint.Tests
{
    public class BarcodeManagerTests
    {
        // Housing: check source "47  032  9DB  " + date + "  " + serial + "  ", digits by value,
        // letters by EncheckCode, spaces 0, sum modulo 36.
        [Theory]
        [InlineData(11, 15, "470329DBRBF0012X0", "X")] // R B F: 4+7+3+2+9+13+11+27+11+15+1+2 = 105, 105 % 36 = 33
        [InlineData(3, 5, "470329DBR350012F0", "F")]   // R 3 5: 4+7+3+2+9+13+11+27+3+5+1+2 = 87, 87 % 36 = 15
        public void BarcodeManager_BuildsHousingBarcode(int month, int day, string barcode, string check)
        {
            barcodeLable label = new barcodeLable { SerialNum = "0012", Date = new DateTime(2024, month, day) };

            BigLableInfo info = null;
            ConsoleCapture.Run(() => info = new BarcodeManager(label).ConfigBigLableInfo());

            Assert.Equal(barcode, info.barcode);
            Assert.Equal(check, info.CheckCode);
        }

        // Big nameplate: check source supplier + part number + date, hyphens dropped; the check
        // character is not part of the barcode.
        [Theory]
        [InlineData(11, 15, "1ABS00-1001415ABRBF0012SW-1.3HW-1.31AB", "S")] // 1+10+11+28+12+10+11+27+11+15 = 136, 136 % 36 = 28
        [InlineData(3, 5, "1ABS00-1001415ABR350012SW-1.3HW-1.31AB", "A")]   // 1+10+11+28+12+10+11+27+3+5 = 118, 118 % 36 = 10
        public void BigLableManager_BuildsNameplateBarcode(int month, int day, string barcode, string check)
        {
            BigLable label = new BigLable { serialNum = "0012", Date = new DateTime(2024, month, day) };

            BigLableInfo info = new BigLableManager(label).ConfigBigLableInfo();

            Assert.Equal(barcode, info.barcode);
            Assert.Equal(check, info.CheckCode);
        }

        // An unset Date falls back to today in both barcodes and both check characters.
        [Fact]
        public void UnsetDate_IsToday()
        {
            BigLableInfo housing = null, today = null;
            ConsoleCapture.Run(() =>
            {
                housing = new BarcodeManager(new barcodeLable { SerialNum = "0012" }).ConfigBigLableInfo();
                today = new BarcodeManager(new barcodeLable { SerialNum = "0012", Date = DateTime.Today }).ConfigBigLableInfo();
            });
            BigLableInfo big = new BigLableManager(new BigLable { serialNum = "0012" }).ConfigBigLableInfo();
            BigLableInfo bigToday = new BigLableManager(new BigLable { serialNum = "0012", Date = DateTime.Today }).ConfigBigLableInfo();

            Assert.Equal(today.barcode + today.CheckCode, housing.barcode + housing.CheckCode);
            Assert.Equal(bigToday.barcode + bigToday.CheckCode, big.barcode + big.CheckCode);
        }
    }
}
