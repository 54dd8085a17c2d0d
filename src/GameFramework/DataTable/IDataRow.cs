namespace GameFramework.DataTable
{
    /// <summary>
    /// 数据表行接口。
    /// </summary>
    public interface IDataRow
    {
        /// <summary>
        /// 获取数据行的编号。
        /// </summary>
        int Id { get; }

        /// <summary>
        /// 解析数据行。
        /// </summary>
        /// <param name="dataRowText">要解析的数据行文本。</param>
        void ParseDataRow(string dataRowText);
    }
}
