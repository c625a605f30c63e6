/*
 * Plain data holders for the label kinds the printing code fills: SmallLable, BigLable, BoxLable,
 * MLable, barcodLable and barcodeLable. BigLable substitutes fixed defaults when supplier, part
 * number, version or yieldly are unset. barcodeLable returns constants for its trace fields,
 * supplier and repair count, so only its serial number and date vary. PrintManager fills MLable,
 * BoxLable and barcodLable; BarcodeManager reads barcodeLable and BigLableManager reads BigLable.
 */
using System;


using BarTenderPrint.codeType;


namespace BarTenderPrint
{
    //小标签信息
    public class SmallLable
    {
        /// <summary>
        /// SmallLable's members are plain auto-properties with no defaults, so every one of them
        /// starts as null.
        /// </summary>
        public string Machine
        {
            get;
            set;
        }
        public string ShopID
        {
            get;
            set;
        }
        public string SerialNum
        {
            get;
            set;
        }
        public string TurnTo
        {
            get;
            set;
        }
        public string Oil
        {
            get;
            set;
        }
        public string Freezing
        {
            get;
            set;
        }
        public string Speed
        {
            get;
            set;
        }
        public string volatage
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
    }
    /// <summary>
    /// 大铭牌标签信息
    /// </summary>
    public class BigLable
    {
        /// <summary>
        /// Backing fields for the lazily defaulted properties below; null means the default is used
        /// on the next read.
        /// </summary>
        private string _supplier;
        private string _partNum;
        private string _yieldly;
        private string _version;
        /// <summary>
        /// 供应商
        /// </summary>
        public string Supplier
        {
            // Reading Supplier while it is null stores "1AB" in the field, so later reads return
            // that value until a caller sets it. Setting null makes the next read restore the
            // default.
            get
            {
                if (_supplier == null)
                {
                    _supplier = "1AB";
                }
                return _supplier;

            }
            set { _supplier = value; }
        }
        /// <summary>
        /// 部品编码
        /// </summary>
        public string partNum
        {

            // Same lazy-default pattern; BigLableManager removes the hyphen in this value before
            // computing the check sum.
            get
            {
                if (_partNum == null)
                {
                    _partNum = "S00-1001415AB";
                }
                return _partNum;
            }
            set
            {
                _partNum = value;
            }
        }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime Date
        {
            // Left at DateTime.MinValue when unset, in which case BigLableManager replaces it with
            // the current time.
            get;
            set;
        }
        /// <summary>
        /// 序列号
        /// </summary>
        public string serialNum
        {
            get;
            set;
        }
        /// <summary>
        /// 软硬件版本
        /// </summary>
        public string SoftVersion
        {
            // The default contains a space, which BigLableManager removes from its barcode string.
            get
            {
                if (_version == null)
                {
                    _version = "SW-1.3 HW-1.3";
                }
                return _version;
            }
            set
            {
                _version = value;
            }
        }
        /// <summary>
        /// 制造所
        /// </summary>
        public string yieldly
        {
            // Same default text as Supplier but a separate field, so setting one does not change
            // the other.
            get
            {
                if (_yieldly == null)
                {
                    _yieldly = "1AB";
                }
                return _yieldly;
            }
            set
            {
                _yieldly = value;
            }
        }
        /// <summary>
        /// 校验码
        /// </summary>
        public string CheckCode
        {
            // BigLableManager does not read this; it keeps its computed check code in BigLableInfo
            // instead.
            get;
            set;
        }
        /// <summary>
        /// 返修次数
        /// </summary>
        public string returnCount
        {
            // returnCount is not part of BigLableManager's product string.
            get;
            set;
        }
    }
    /// <summary>
    /// 纸箱标签信息
    /// </summary>
    public class BoxLable
    {
        /// <summary>
        /// 机种名
        /// </summary>
        public string MachineNam
        {
            get;
            set;
        }

    }
    /// <summary>
    /// 铭牌标签
    /// </summary>
    public class MLable
    {
        /// <summary>
        /// When true, NamePlatePrintEquip puts "A" in front of the printed code.
        /// </summary>
        public bool HasA
        {
            get;
            set;
        }
        public string ShopID
        {
            get;
            set;
        }
        /// <summary>
        /// When true, NamePlatePrintEquip also fills the template's "Date" field with the date
        /// formatted as MMdd.
        /// </summary>
        public bool HasDate
        {
            get;
            set;
        }
        public DateTime Date
        {
            get;
            set;
        }
        /// <summary>
        /// PrintManager stores the shift letter here (A, B or C), mapped from the raw shift ID.
        /// </summary>
        public string ShiftNO
        {
            get;
            set;
        }
        public string serialNum
        {
            get;
            set;
        }
        /// <summary>
        /// Path of the nameplate template; an empty value makes PrintManager skip nameplate
        /// printing.
        /// </summary>
        public string TempName
        {
            get;
            set;
        }
        public string PrintType
        {
            get;
            set;
        }
    }
    /// <summary>
    /// 二维码标签信息
    /// </summary>
    public class barcodLable
    {
        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNum
        {
            get;
            set;
        }
        /// <summary>
        /// Prefix and suffix text that codeType102 wraps around its first field; codeType103 uses
        /// PreString only.
        /// </summary>
        public string PreString
        {
            get;
            set;
        }
        public string EndString
        {
            get;
            set;
        }
        /// <summary>
        /// 班次号
        /// </summary>
        public string ShiftNo
        {
            // Holds the raw shift ID that PrintManager passes, not the A/B/C letter given to
            // MLable.
            get;
            set;
        }
        /// <summary>
        /// 模板地址
        /// </summary>
        public string TempName
        {
            get;
            set;
        }
        /// <summary>
        /// codeType102 replaces an unset DateTime.MinValue with the current time, while codeType103
        /// uses the value as it is.
        /// </summary>
        public DateTime Date
        {
            get;
            set;
        }
        /// <summary>
        /// 条码类型
        /// </summary>
        public string codeType
        {
            // Appended to "BarTenderPrint.codeType.codeType" to choose the encoder class; for
            // example, "102" selects codeType102.
            get;
            set;
        }
        public string PrintType
        {
            // Both encoders build their first field only when this is exactly "2".
            get;
            set;
        }
    }
    /// <summary>
    /// 滚刀壳体条码标签信息
    /// </summary>
    public class barcodeLable
    {
        /// <summary>
        /// 追溯信息
        /// </summary>
        public string traceCode
        {
            // Constant with no setter, so every instance returns the same trace code.
            get
            {
                return "47";
            }
        }
        /// <summary>
        /// 追溯类型
        /// </summary>
        public string traceClass
        {
            get
            {
                return "032";
            }
        }
        /// <summary>
        /// 供应商
        /// </summary>
        public string Supplier
        {
            get
            {
                return "9DB";
            }
        }
        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNum
        {
            get;
            set;
        }
        /// <summary>
        /// 校验码
        /// </summary>
        public string CheckCode
        {
            get;
            set;
        }
        /// <summary>
        /// 返修次数
        /// </summary>
        public string Return
        {
            // Always returns "0", because the setter discards the assigned value.
            get
            {
                return "0";
            }
            set
            {
            }
        }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime Date
        {
            // Unset means DateTime.MinValue, which BarcodeManager replaces with the current time.
            get;
            set;
        }
    }


}
