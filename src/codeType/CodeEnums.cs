/*
 * Enums that map barcode date, shift and check letters to numbers. Each letter's value comes from
 * its position, counting up from the first member.
 */
namespace BarTenderPrint.codeType
{
    /// <summary>
    /// 班次
    /// </summary>
    public enum ENShift
    {
        A = 1,
        B = 2,
        C = 3
    }
    /// <summary>
    /// 年份编码，跳过I、O、Q
    /// </summary>
    public enum EnYear
    {
        /// <summary>
        /// Skipping letters shifts the values, so R = 2024.
        /// </summary>
        A = 2010, B, C, D, E, F, G, H, J, K, L, M, N, P, R, S, T, U, V, W
    }
    /// <summary>
    /// 月份编码，1到9月为数字
    /// </summary>
    public enum EnMonth
    {
        A = 10,
        B = 11,
        C = 12
    }
    /// <summary>
    /// 日编码，10到31日，跳过I、O、Q、U
    /// </summary>
    public enum Endate
    {
        /// <summary>
        /// With U skipped, F = 15.
        /// </summary>
        A = 10, B, C, D, E, F, G, H, J, K, L, M, N, P, R, S, T, V, W, X, Y, Z
    }
    /// <summary>
    /// 校验码，A到Z为10到35
    /// </summary>
    public enum EncheckCode
    {
        /// <summary>
        /// Each letter maps straight to its place in the alphabet, so X = 33.
        /// </summary>
        A = 10, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }
}
