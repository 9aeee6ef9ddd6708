/*
 * GetDB keeps one open SqliteConnection per name in a static cache, backed by the file name +
 * ".db" under Application.persistentDataPath. CreateTable builds a CREATE TABLE IF NOT EXISTS
 * statement from the fields that ReflectionPlus.GetFieldsPlus reports. ExecuteQuery runs SQL text
 * on that shared connection and returns the reader.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Mono.Data.Sqlite;
using UnityEngine;

/// <summary>
/// One SQLite database file under persistentDataPath, opened once per name; SQLiteDynamic&lt;Table&gt;
/// keeps its rows in a table named after the row type, one column per field.
/// </summary>
public class SQLiteDynamic
{
    /// <summary>
    /// Keyed by the name given to GetDB, so a second call with the same name returns the same
    /// instance and the already open connection.
    /// </summary>
    private static readonly Dictionary<string, SQLiteDynamic> s_DBs = new Dictionary<string, SQLiteDynamic>();

    public SqliteConnection connection;

    public static SQLiteDynamic GetDB(string name)
    {
        SQLiteDynamic db;
        if (!s_DBs.TryGetValue(name, out db))
        {
            db = new SQLiteDynamic();
            db.connection = new SqliteConnection("Data Source=" + System.IO.Path.Combine(Application.persistentDataPath, name + ".db"));
            db.connection.Open();
            s_DBs[name] = db;
        }
        return db;
    }

    public void CreateTable(Type table)
    {
        List<string> columns = new List<string>();
        foreach (FieldInfo field in ReflectionPlus.GetFieldsPlus(table))
        {
            bool number = field.FieldType == typeof(int) || field.FieldType == typeof(long);
            // An int field named id gives 'id' INTEGER, while a string, float or bool field named
            // nick gives 'nick' TEXT.
            columns.Add(string.Format("'{0}' {1}", field.Name, number ? "INTEGER" : "TEXT"));
        }
        // The reader for the CREATE statement returns no rows and is closed at once.
        ExecuteQuery(string.Format("CREATE TABLE IF NOT EXISTS '{0}' ({1})", table.Name, string.Join(",", columns.ToArray()))).Close();
    }

    /// <summary>
    /// The caller owns the returned reader and must close it, as CreateTable does; the text is run
    /// as given, with no parameters.
    /// </summary>
    public SqliteDataReader ExecuteQuery(string cmd)
    {
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = cmd;
        return command.ExecuteReader();
    }
}
