/*
 * Query layer for label printing. It looks up a scanned barcode's machine ID and half-part barcode
 * in Product, and a machine's label settings in Machine. Every query goes through SqlHelper with a
 * bound parameter, so each call opens and closes its own connection.
 */
using System;
using System.Data;
using Microsoft.Data.Sqlite;
using Zenrolor.Compressor.Data.DB;

namespace Zenrolor.Compressor.Data
{
    /// <summary>
    /// 标签打印数据查询
    /// </summary>
    public class DbHandler
    {
        /// <summary>
        /// 条码绑定的机种ID，未找到返回空
        /// </summary>
        public string GetProductInfoByBarCode(string barcode)
        {
            object id = SqlHelper.ExecuteScalar("SELECT MachineID FROM Product WHERE BarCode = $barcode",
                new SqliteParameter("$barcode", barcode));
            // Convert.ToString turns both a missing row (null) and a DBNull column into an empty
            // string, so callers test for empty rather than null.
            return Convert.ToString(id);
        }

        /// <summary>
        /// 机种的标签设置
        /// </summary>
        public DataTable GetCurrentMachine(int machineId)
        {
            // An unknown ID yields an empty DataTable, not null, so callers must check the row
            // count before reading a row.
            return SqlHelper.ExecuteTable("SELECT ProductType, ProductName, PrintType, ShopID, HasA, HasDate, MPTemplate, TMTemplate, Prefix, Suffix, CodeType FROM Machine WHERE ID = $id",
                new SqliteParameter("$id", machineId));
        }

        /// <summary>
        /// 条码绑定的半部件条码，未找到返回空
        /// </summary>
        public string GetMbarcode(string barcode)
        {
            object mbarcode = SqlHelper.ExecuteScalar("SELECT MBarCode FROM Product WHERE BarCode = $barcode",
                new SqliteParameter("$barcode", barcode));
            // This lookup follows the same empty-string rule, and a product whose MBarCode is NULL
            // also returns empty.
            return Convert.ToString(mbarcode);
        }
    }
}
