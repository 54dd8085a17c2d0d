using System;
using System.Collections;
using System.Collections.Generic;

namespace GameFramework.DataTable
{
    /// <summary>
    /// 数据表接口。
    /// </summary>
    public interface IDataTable<T> : IEnumerable<T> where T : IDataRow
    {
        /// <summary>
        /// 获取数据表名字。
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 获取数据表类型。
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// 获取数据表行数。
        /// </summary>
        int Count { get; }

        /// <summary>
        /// 获取带有指定编号的数据表行。
        /// </summary>
        /// <param name="id">数据表行的编号。</param>
        /// <returns>带有指定编号的数据表行。</returns>
        T this[int id] { get; }

        /// <summary>
        /// 获取具有最小编号的数据表行。
        /// </summary>
        T MinIdDataRow { get; }

        /// <summary>
        /// 获取具有最大编号的数据表行。
        /// </summary>
        T MaxIdDataRow { get; }

        /// <summary>
        /// 是否存在指定编号的数据表行。
        /// </summary>
        /// <param name="id">数据表行的编号。</param>
        /// <returns>指定编号的数据表行是否存在。</returns>
        bool HasDataRow(int id);

        /// <summary>
        /// 是否存在符合条件的数据表行。
        /// </summary>
        /// <param name="condition">要检查的条件。</param>
        /// <returns>是否存在符合条件的数据表行。</returns>
        bool HasDataRow(Predicate<T> condition);

        /// <summary>
        /// 获取指定编号的数据表行。
        /// </summary>
        /// <param name="id">数据表行的编号。</param>
        /// <returns>指定编号的数据表行。</returns>
        T GetDataRow(int id);

        /// <summary>
        /// 获取符合条件的数据表行。
        /// </summary>
        /// <param name="condition">要检查的条件。</param>
        /// <returns>符合条件的数据表行。</returns>
        T GetDataRow(Predicate<T> condition);

        /// <summary>
        /// 获取所有数据表行。
        /// </summary>
        /// <returns>所有数据表行。</returns>
        T[] GetAllDataRows();

        /// <summary>
        /// 获取所有符合条件的数据表行。
        /// </summary>
        /// <param name="condition">要检查的条件。</param>
        /// <returns>符合条件的数据表行。</returns>
        T[] GetAllDataRows(Predicate<T> condition);

        /// <summary>
        /// 获取所有符合条件的数据表行。
        /// </summary>
        /// <param name="comparison">要排序的比较器。</param>
        /// <returns>符合条件的数据表行。</returns>
        T[] GetAllDataRows(Comparison<T> comparison);

        /// <summary>
        /// 获取所有符合条件的数据表行。
        /// </summary>
        /// <param name="condition">要检查的条件。</param>
        /// <param name="comparison">要排序的比较器。</param>
        /// <returns>符合条件的数据表行。</returns>
        T[] GetAllDataRows(Predicate<T> condition, Comparison<T> comparison);
    }
}
