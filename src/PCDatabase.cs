/*
 * Keeps downloaded product details in a local SQLite file, one row per product ID holding the
 * whole record as JSON, plus a table of screenshot relationship records. Each public method opens
 * its own connection through Open and disposes it when done, so no connection or command is shared
 * between calls. Open also creates the folder and both tables when they are missing. Execute binds
 * values by position and serves the insert paths, while the ID lookup keeps one command and
 * rebinds its single parameter for each ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;

/// <summary>
/// Local product database: SQLite file persistentDataPath/APP/Person/app.sqlite3. Products are kept
/// by ID with their details as JSON.
/// </summary>
public class PCDatabase
{
    /// <summary>
    /// Shared instance; the class has no fields, so everything it keeps lives in the database file.
    /// </summary>
    public static PCDatabase pcDatabase = new PCDatabase();

    private SqliteConnection Open()
    {
        string path = Application.persistentDataPath + "/APP/Person/app.sqlite3";
        // SQLite creates a missing database file but not missing folders, so the folder is made
        // first; nothing happens if it already exists.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        SqliteConnection connection = new SqliteConnection("Data Source=" + path);
        connection.Open();
        // IF NOT EXISTS makes running both statements on every open harmless once the tables
        // exist.
        Execute(connection, "CREATE TABLE IF NOT EXISTS Product (ID TEXT PRIMARY KEY, Json TEXT NOT NULL)");
        Execute(connection, "CREATE TABLE IF NOT EXISTS D3ProductScreenshotRelationship (Id INTEGER PRIMARY KEY AUTOINCREMENT, Json TEXT NOT NULL)");
        return connection;
    }

    private static void Execute(SqliteConnection connection, string sql, params object[] values)
    {
        using (SqliteCommand command = connection.CreateCommand())
        {
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            command.ExecuteNonQuery();
        }
    }

    /// <summary> 已在本地的产品ID </summary>
    public List<string> getProModelIDByProIDs(List<string> productIDs)
    {
        List<string> result = new List<string>();
        using (SqliteConnection connection = Open())
        using (SqliteCommand command = connection.CreateCommand())
        {
            // One command is reused for every ID; only the parameter value changes between runs.
            command.CommandText = "SELECT ID FROM Product WHERE ID = @id";
            SqliteParameter id = command.Parameters.Add("@id", SqliteType.Text);
            foreach (string productID in productIDs)
            {
                id.Value = productID;
                // ExecuteScalar gives null when no row matches, so only stored IDs are kept, in
                // input order; an empty input list gives an empty result.
                if (command.ExecuteScalar() != null)
                {
                    result.Add(productID);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Stores downloaded product details under their ID; keepExisting leaves rows already stored
    /// unchanged. False when the database could not be written.
    /// </summary>
    public bool insertProductByServiceResponseDatas(List<ServiceResponseProductData> products, bool keepExisting)
    {
        try
        {
            using (SqliteConnection connection = Open())
            {
                // All inserts share one transaction; an exception skips COMMIT, so none of the
                // rows from this call are committed.
                Execute(connection, "BEGIN");
                // With keepExisting, a product already stored under its ID keeps its old JSON;
                // otherwise the new JSON replaces it.
                string sql = (keepExisting ? "INSERT OR IGNORE" : "INSERT OR REPLACE") + " INTO Product (ID, Json) VALUES (@p0, @p1)";
                // A null list counts as empty: the transaction commits with nothing written and
                // the method returns true.
                foreach (ServiceResponseProductData product in products ?? new List<ServiceResponseProductData>())
                {
                    // The int ID is stored as text, for example 42 becomes "42", which is the form
                    // getProModelIDByProIDs looks up.
                    Execute(connection, sql, product.ID.ToString(), JsonConvert.SerializeObject(product));
                }
                Execute(connection, "COMMIT");
            }
            return true;
        }
        catch (Exception e)
        {
            // Failures to open, insert or commit are logged and reported as false instead of
            // thrown.
            ZFTools.DebugInfo("insertProductByServiceResponseDatas error: " + e.Message);
            return false;
        }
    }

    public void insertD3ProductScreenshotRelationshipDto(D3ProductScreenshotRelationshipDto dto)
    {
        using (SqliteConnection connection = Open())
        {
            // Every call adds a new row with a new Id, so the same dto stored twice gives two
            // rows; errors are not caught here.
            Execute(connection, "INSERT INTO D3ProductScreenshotRelationship (Json) VALUES (@p0)", JsonConvert.SerializeObject(dto));
        }
    }
}
