using System.Data;
using System.IO;

namespace Selvelix.Common.Helpers;

public static class DataTableHelper
{
    /// <summary>
    ///     Writes XML from DataTable including only its schema and data.
    /// </summary>
    /// <param name="table">
    ///     <see cref="T:System.Data.DataTable" />.
    /// </param>
    /// <param name="rootName">
    ///     <see cref="P:System.Data.DataSet.DataSetName" /> Root element name property of the dataset that hosts
    ///     the table.
    /// </param>
    /// <param name="writer"></param>
    public static void Write(DataTable table, string rootName, Stream writer)
    {
        // Disposing the DataSet does not remove the table, so the table is removed explicitly once
        // written. A table that already belongs to another DataSet makes Tables.Add throw.
        using var dataset = new DataSet();
        dataset.DataSetName = rootName;
        dataset.Tables.Add(table);
        // WriteXml without a mode writes data only; the root element takes the DataSetName given
        // above.
        try
        {
            dataset.WriteXml(writer);
        }
        finally
        {
            dataset.Tables.Remove(table);
        }
    }

    /// <summary>
    ///     Writes XML from DataTable including only its schema and data.
    /// </summary>
    /// <param name="table">
    ///     <see cref="T:System.Data.DataTable" />.
    /// </param>
    /// <param name="rootName">
    ///     <see cref="P:System.Data.DataSet.DataSetName" /> Root element name property of the dataset that hosts
    ///     the table.
    /// </param>
    /// <param name="writer"></param>
    public static void Write(DataTable table, string rootName, TextWriter writer)
    {
        // Same as the Stream overload, but writes through a TextWriter whose encoding the caller
        // controls.
        using var dataset = new DataSet();
        dataset.DataSetName = rootName;
        dataset.Tables.Add(table);
        try
        {
            dataset.WriteXml(writer);
        }
        finally
        {
            dataset.Tables.Remove(table);
        }
    }
}
