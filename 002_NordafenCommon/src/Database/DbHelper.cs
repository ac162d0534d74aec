/*
 * Static helpers for the database layer: closing a data context along with its pooled connection,
 * reading server time, row count and file size, screening text parameters, and converting between
 * local time and the UTC values the database holds. The query helpers need the context's
 * connection already open and read only the first result row. The Try methods turn any exception
 * into false with fallback out values.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using Nordafen.Common.Core;
using System.Data.Linq;

namespace Nordafen.Common.Database
{
    public class DbHelper
    {
        /// <summary>
        /// These are printable characters that CleanParameter still rejects: semicolon, backslash,
        /// single quote and double quote.
        /// </summary>
        private static string InvalidChars = ";\\\'\"";

        public static void DestroyDataContext(DataContext db)
        {
            if (db != null)
            {
                SqlConnection conn = db.Connection as SqlConnection;
                if (conn != null)
                {
                    // ClearPool drops the pooled physical connections for this connection's pool,
                    // so the next Open builds a fresh one instead of reusing it.
                    conn.Close();
                    SqlConnection.ClearPool(conn);
                }
                db.Dispose();
            }
        }

        /// <summary>
        /// Get the database server's UTC time.
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        public static DateTime GetDatabaseUtcTime(DataContext db)
        {
            // This needs an open connection; QueryMaster opens one before
            // ItemRepository.PerformQuery calls this. The returned value is stamped UTC
            // explicitly.
            SqlCommand cmd = new SqlCommand("SELECT SYSUTCDATETIME()", db.Connection as SqlConnection);
            Object result = cmd.ExecuteScalar();
            return DateTime.SpecifyKind((DateTime)result, DateTimeKind.Utc);
        }

        public static string GetServiceName(string instanceName)
        {
            // This builds the service name for a named instance, e.g. SQLEXPRESS gives
            // MSSQL$SQLEXPRESS.
            return string.Format("MSSQL${0}", instanceName);
        }

        public static bool TryGetApproximateRowCount(DataContext db, string tableName, out int rowCount)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = db.Connection as SqlConnection;
                cmd.CommandText = "sp_spaceused";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // sp_spaceused reports the count in its rows column as text, hence the string
                // parse. An unknown table, no row or an unparsable value all land in the catch
                // with -1.
                cmd.Parameters.AddWithValue("@objname", tableName);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    results.Read();
                    string s = results["rows"] as string;
                    rowCount = int.Parse(s);
                    results.Close();
                    return true;
                }
            }
            catch
            {
                rowCount = -1;
                return false;
            }
        }

        public static bool TryGetDatabaseSize(DataContext db, out double sizeMB, out double unusedMB, out string filename)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = db.Connection as SqlConnection;
                // Sizes are counted in 8 KB pages, so dividing by 128.0 gives MB as decimal, which
                // explains the casts below. For example, 1280 pages with 1024 used gives 10 MB
                // size and 2 MB available.
                cmd.CommandText = @"SELECT
                                  [size]/128.0 AS [SizeInMB],
                                  [size]/128.0 - CAST(FILEPROPERTY([name],'SpaceUsed') AS int)/128.0 AS [AvailableSpaceInMB],
                                  [physical_name] AS [Filename]
                                FROM sys.database_files WHERE name = @name";
                cmd.Parameters.AddWithValue("@name", db.Connection.Database);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    results.Read();
                    sizeMB = (double)((decimal)results["SizeInMB"]);
                    unusedMB = (double)((decimal)results["AvailableSpaceInMB"]);
                    filename = (string)results["Filename"];
                    results.Close();
                    return true;
                }
            }
            catch
            {
                sizeMB = 0;
                unusedMB = 0;
                filename = "";
                return false;
            }

        }

        /// <summary>
        /// Checks to see if the string should be allowable as a Sql Text Column parameter.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool CleanParameter(string s)
        {
            string text = s;
            foreach (char c in text)
            {
                // Only ASCII from space to tilde is allowed, minus InvalidChars. So "Main St"
                // passes, "O'Brien" or text with a tab or accented letter fails, and an empty
                // string passes.
                if (c < ' ' || c > '~' || InvalidChars.Contains<char>(c))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Updates db datetimes to local date times.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime DbToLocalTime(DateTime dt)
        {
            // An Unspecified value is taken as UTC, so 12:00 becomes 14:00 on a machine at UTC+2.
            if (dt.Kind == DateTimeKind.Unspecified)
                return DateTime.SpecifyKind(dt, DateTimeKind.Utc).ToLocalTime();
            else
                return dt.ToLocalTime();
        }

        /// <summary>
        /// Helper for nullables.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime? DbToLocalTime(DateTime? dt)
        {
            // A null value passes through unchanged.
            if (dt.HasValue)
                return DbToLocalTime(dt.Value);
            else
                return dt;
        }

        /// <summary>
        /// Updates local datetimes to db utc times.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime LocalToDbTime(DateTime dt)
        {
            // An Unspecified value is taken as local time here, so 14:00 at UTC+2 is stored as
            // 12:00.
            if (dt.Kind == DateTimeKind.Unspecified)
                return DateTime.SpecifyKind(dt, DateTimeKind.Local).ToUniversalTime();
            else
                return dt.ToUniversalTime();
        }

        /// <summary>
        /// Helper for nullables.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime? LocalToDbTime(DateTime? dt)
        {
            if (dt.HasValue)
                return LocalToDbTime(dt.Value);
            else
                return dt;
        }
    }
}
