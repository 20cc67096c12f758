// Stand-in for the maker's SqlLiteDB library, which is not to be had here: the SQLite helper that
// DBWaveLibOperation calls, over System.Data.SQLite. Values always go in as parameters.
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace SqlLiteDB
{
    /// <summary>
    /// Keeps one connection, opened on first use and left open.
    /// </summary>
    public class SqLiteHelper
    {
        private readonly SQLiteConnection connection;

        public SqLiteHelper(string connectionString)
        {
            connection = new SQLiteConnection(connectionString);
        }

        /// <summary>
        /// One column per name, typed by the type at the same position; extra types are ignored.
        /// A table that already exists is left as it is.
        /// </summary>
        public void CreateTable(string tableName, string[] colNames, string[] colTypes)
        {
            string columns = string.Join(", ", colNames.Select((name, i) => Quote(name) + " " + colTypes[i]));
            Command(string.Format("CREATE TABLE IF NOT EXISTS {0} ({1})", Quote(tableName), columns)).ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts one row; the values go to the table's columns in order.
        /// </summary>
        public void InsertValues(string tableName, string[] values)
        {
            string marks = string.Join(", ", values.Select((v, i) => "@p" + i));
            Command(string.Format("INSERT INTO {0} VALUES ({1})", Quote(tableName), marks), values).ExecuteNonQuery();
        }

        /// <summary>
        /// Sets each column to its value in the rows that meet every key condition.
        /// </summary>
        public void UpdateValuesAdd(string tableName, string[] colNames, string[] colValues,
            string[] keyNames, string[] keyValues, string[] operations)
        {
            string sets = string.Join(", ", colNames.Select((name, i) => Quote(name) + " = @p" + i));
            string sql = string.Format("UPDATE {0} SET {1}{2}", Quote(tableName), sets, Where(keyNames, operations, colValues.Length));
            Command(sql, colValues.Concat(keyValues).ToArray()).ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes the rows that meet every condition.
        /// </summary>
        public void DeleteValuesAND(string tableName, string[] colNames, string[] colValues, string[] operations)
        {
            Command(string.Format("DELETE FROM {0}{1}", Quote(tableName), Where(colNames, operations, 0)), colValues).ExecuteNonQuery();
        }

        /// <summary>
        /// The items of the rows that meet every condition; null items read every column.
        /// </summary>
        public SQLiteDataReader ReadTable(string tableName, string[] items, string[] colNames, string[] operations, string[] colValues)
        {
            return Command(string.Format("SELECT {0} FROM {1}{2}", Items(items), Quote(tableName), Where(colNames, operations, 0)), colValues)
                .ExecuteReader();
        }

        /// <summary>
        /// The items of the rows in increasing order of orderColName, from the first row past
        /// fromValue on. A null orderColName keeps the order stored; a null fromValue reads from
        /// the first row.
        /// </summary>
        public SQLiteDataReader ReadRecordsIncrease(string tableName, string[] items, string orderColName, string fromValue)
        {
            string order = orderColName == null ? "rowid" : Quote(orderColName);
            string from = fromValue == null ? string.Empty : " WHERE " + order + " > @p0";
            return Command(string.Format("SELECT {0} FROM {1}{2} ORDER BY {3}", Items(items), Quote(tableName), from, order), fromValue == null ? new string[0] : new[] { fromValue })
                .ExecuteReader();
        }

        private SQLiteCommand Command(string sql, params string[] values)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            SQLiteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command;
        }

        private static string Where(string[] colNames, string[] operations, int firstParam)
        {
            if (colNames == null || colNames.Length == 0)
            {
                return string.Empty;
            }
            return " WHERE " + string.Join(" AND ", colNames.Select((name, i) => Quote(name) + " " + operations[i] + " @p" + (firstParam + i)));
        }

        private static string Items(string[] items)
        {
            return items == null ? "*" : string.Join(", ", items.Select(Quote));
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
