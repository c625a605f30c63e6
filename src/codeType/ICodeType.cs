/*
 * Contract for one label text format, built from a barcodLable's fields.
 */
namespace BarTenderPrint.codeType
{
    /// <summary>
    /// 条码格式接口，每个codeTypeNNN生成一种标签字符串
    /// </summary>
    public interface ICodeType
    {
        string GetBarcode(barcodLable codeInfo);
    }
}
