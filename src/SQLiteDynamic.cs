/*
 * Maps a class's fields onto a SQLite table named after the class and back, building the SQL text
 * through reflection. The static constructor runs once for each Table type. It picks a database
 * name from the link mode, adding the current user's nickname for types that implement
 * ISQLiteDynamicForUserID, opens that database and creates the table. The write helpers turn field
 * values into quoted text and pass the command to TExecuteQuery or Execute. Both of those call
 * CheckUserDB first, so a nickname change switches databases before the query runs, and both log
 * errors and return an empty list instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using UnityEngine;
using Mono.Data.Sqlite;
using System.Reflection;

public class SQLiteDynamic<Table> where Table : new() {
    /// <summary>
    /// Shared by every call for this Table type; CheckUserDB replaces it when the user's nickname
    /// changes.
    /// </summary>
    private static SQLiteDynamic m_db = null;
    /// <summary>
    /// Stays null for tables not tied to a user, which makes CheckUserDB return at once.
    /// </summary>
    private static string nickName=null;
    public static bool test = false;
    static string mode = null;
    /// <summary>
    /// Only fields of exactly these types are filled by TExecuteQuery; fields of any other type
    /// keep their default values.
    /// </summary>
    private static List<Type> supType = new List<Type>() { typeof(string), typeof(int), typeof(long) };
    static SQLiteDynamic() {
        // Formal and other link modes take different base names, so their data lives in separate
        // databases.
        mode = UtilityConfig.GetGameSetting().e_LinkMode == LinkMode.FORMAL ? typeof(SQLiteDynamic).Name : typeof(SQLiteDynamicAlpha).Name;
        Type type = typeof(Table);
        if (typeof(ISQLiteDynamicForUserID).IsAssignableFrom(type)) {
            nickName = User.instance.userData.NickName;
            // Per-user tables get a database named mode_nickname, e.g. base SQLiteDynamic and
            // nickname abc give SQLiteDynamic_abc.
            m_db = SQLiteDynamic.GetDB(string.Format("{0}_{1}", mode, nickName));
        }
        else {
            m_db = SQLiteDynamic.GetDB(mode);
        }
        // The table is created in each database this type opens, both here and in CheckUserDB.
        m_db.CreateTable(typeof(Table));
    }
	public static void CheckUserDB(){
		if(nickName==null){
			return;
		}
		if(nickName==User.instance.userData.NickName){
			return;
		}
		nickName = User.instance.userData.NickName;
		m_db = SQLiteDynamic.GetDB(string.Format("{0}_{1}",mode,  nickName));
        m_db.CreateTable(typeof(Table));		
	}
    /// <summary>
    /// Runs any SQL and maps each row to a new Table by matching column names to field names;
    /// columns with no matching field are skipped.
    /// </summary>
    public static List<Table> TExecuteQuery(string cmd) {
        try {
            DateTime oriTime = DateTime.Now;
			CheckUserDB ();
            SqliteDataReader reader = m_db.ExecuteQuery(cmd);
            object[] values = new object[reader.FieldCount];
            List<Table> result = new List<Table>();
            while (reader.Read()) {
                Table table = new Table();
                result.Add(table);
                // GetValues fills the buffer and returns the column count, so the loop visits
                // every column of the row; it is called again on each pass.
                for (int i = 0; i < reader.GetValues(values); i++) {
                    string filedName = reader.GetName(i);
                    object value = reader.GetValue(i);
                    var fieldInfo = ReflectionPlus.GetFieldPlus(typeof(Table), filedName);
                    if (fieldInfo == null) {
                        continue;
                    }
                    Type valueType = fieldInfo.FieldType;
                    if (SQLiteDynamic<Table>.supType.Contains(valueType)) {
                        try {
							// Null columns, and empty text bound for non-string fields, are
							// skipped, so the field keeps its default instead of failing in
							// ChangeType; e.g. '' for an int field leaves it 0.
							if(value==null){
								continue;
							}
							if(value.ToString()==string.Empty && valueType!=typeof(string)){
								continue;
							}
							// Converts the stored value to the field's type, e.g. a long 5 to int
							// 5; a failed conversion is logged with the column, value and target
							// type, and the row goes on.
							value=Convert.ChangeType(value, valueType);
                            ReflectionPlus.GetFieldPlus(typeof(Table), filedName).SetValue(table, value);
                        }
                        catch (Exception) {
							UnityEngine.Debug.LogError(filedName);
							UnityEngine.Debug.LogError(value);
							UnityEngine.Debug.LogError(valueType);
                        }
                    }
                }
            }
            reader.Close();
            Debuger.LogWarning(string.Format("sqlite:{0} s\n{1}",(DateTime.Now-oriTime).TotalSeconds,cmd));
            return result;
        }
        catch (System.Exception ex) {
            Debuger.LogWarning(ex.Message);
        }
        return new List<Table>();
    }

    /// <summary>
    /// Returns each row as a map from column name to text, with a null value written as NULL; two
    /// columns with the same name make Add throw, and the catch then returns an empty list.
    /// </summary>
    public static List<Dictionary<string, string>> Execute(string cmd) {
        try {
            DateTime oriTime = DateTime.Now;
			CheckUserDB ();
            SqliteDataReader reader = m_db.ExecuteQuery(cmd);
            object[] values = new object[reader.FieldCount];
            List<Dictionary<string, string>> results = new List<Dictionary<string, string>>();
            while (reader.Read()) {
                Dictionary<string, string> result = new Dictionary<string, string>();
                results.Add(result);
                for (int i = 0; i < reader.GetValues(values); i++) {
                    string filedName = reader.GetName(i);
                    object value = reader.GetValue(i) ?? "NULL";
                    result.Add(filedName, value.ToString());
                }
            }
            reader.Close();
            Debuger.LogWarning(string.Format("sqlite:{0} s\n{1}", (DateTime.Now - oriTime).TotalSeconds, cmd));
            return results;
        }
        catch (Exception ex) {
            Debug.LogWarning(ex.Message);
        }
        return new List<Dictionary<string, string>>();
    }
    /// <summary>
    /// Both lists follow field order, so index i in one matches index i in the other; null becomes
    /// the bare word NULL and single quotes are doubled, e.g. it's becomes it''s.
    /// </summary>
    private static void GetFieldsNameAndValue(Table table, out List<string> fieldsName, out List<string> fieldsValue) {
        fieldsName = new List<string>();
        fieldsValue = new List<string>();
        FieldInfo[] infos = ReflectionPlus.GetFieldsPlus(typeof(Table));
        foreach (FieldInfo info in infos) {
            fieldsName.Add(info.Name);
            if (info.GetValue(table) == null) {
                fieldsValue.Add("NULL");
            }
            else {
                fieldsValue.Add(info.GetValue(table).ToString().Replace("'", "''"));
            }
        }
    }
    /// <summary>
    /// Builds 'name'='value' pairs for an UPDATE SET list, with name=NULL for null fields.
    /// </summary>
    private static void GetFieldsNameAndValue(Table table, out List<string> fieldsNameAndValue) {
        fieldsNameAndValue = new List<string>();
        FieldInfo[] infos = ReflectionPlus.GetFieldsPlus(typeof(Table));
        foreach (FieldInfo info in infos) {
            if (info.GetValue(table) == null) {
                fieldsNameAndValue.Add(info.Name + "=NULL");
            }
            else {
                fieldsNameAndValue.Add(string.Format("'{0}'='{1}'", info.Name, info.GetValue(table).ToString().Replace("'", "''")));
            }
        }
    }

    /// <summary>
    /// Writes every field in one statement, e.g. id=1 and name=a give replace into T ('id','name')
    /// values ('1','a'); query is appended unchanged.
    /// </summary>
    public static bool Replace(Table table, string query = "") {
        List<string> name = null;
        List<string> value = null;
        GetFieldsNameAndValue(table, out name, out value);
        string cmd = string.Format("replace into {0} ('{1}') values ('{2}') {3}", typeof(Table).Name, string.Join("','", name.ToArray()), string.Join("','", value.ToArray()), query);
        try {
            // TExecuteQuery logs its own errors and returns an empty list, so a statement that
            // fails in SQLite still leads to true here.
            TExecuteQuery(cmd);
            return true;
        }
        catch {
            return false;
        }
    }
    public static bool Insert(Table table, string query = "") {
        List<string> name = null;
        List<string> value = null;
        GetFieldsNameAndValue(table, out name, out value);
        // The values come after SELECT rather than VALUES, so text passed in query follows the
        // select list.
        string cmd = string.Format("INSERT INTO '{0}' ('{1}') Select '{2}' {3}", typeof(Table).Name, string.Join("','", name.ToArray()), string.Join("','", value.ToArray()), query);
        try {
            TExecuteQuery(cmd);
            return true;
        }
        catch {
            return false;
        }        
    }
    /// <summary>
    /// Builds the same statement as Insert, ending in a semicolon, and returns it without running
    /// it.
    /// </summary>
    public static string InsertCmd(Table table) {
        List<string> name = null;
        List<string> value = null;
        GetFieldsNameAndValue(table, out name, out value);
        string cmd = string.Format("INSERT INTO '{0}' ('{1}') Select '{2}';", typeof(Table).Name, string.Join("','", name.ToArray()), string.Join("','", value.ToArray()));
        return cmd;
    }
    public static bool Insert(IEnumerable<Table> tables, string query = "") {
		// Runs first so the transaction opens on the same database the per-item inserts will use.
		CheckUserDB ();
        using (SqliteTransaction transaction = m_db.connection.BeginTransaction()) {
            foreach (var item in tables) {
                Insert(item);
            }
            transaction.Commit();
        }
        return true;
    }

    public static void Update(Table table, string where) {
        List<string> infos = null;
        GetFieldsNameAndValue(table, out infos);
        // where is required and is inserted unchanged; the SET list covers every field, nulls
        // included.
        string cmd = string.Format("UPDATE '{0}' SET {1} WHERE {2}", typeof(Table).Name, string.Join(",", infos.ToArray()), where);
        TExecuteQuery(cmd);
    }
    public static void Delete() {
        // Removes every row of the table.
        string cmd = string.Format("DELETE FROM {0}", typeof(Table).Name);
        Execute(cmd);
    }
    /// <summary>
    /// Deletes rows that match every non-null field, e.g. id=1 and name=null give DELETE FROM T
    /// WHERE id='1'.
    /// </summary>
    public static void Delete(Table value) {
        List<string> fieldsName = null;
        List<string> fieldsValue = null;
        GetFieldsNameAndValue(value, out fieldsName, out fieldsValue);
        string condition = string.Empty;
        for (int count = Mathf.Min(fieldsName.Count, fieldsValue.Count), i = 0; i < count; i++) {
            if (fieldsValue[i] == "NULL") {
                continue;
            }
            condition += string.Format("{0}='{1}'", fieldsName[i], fieldsValue[i]);
            condition += " AND ";
        }
        // Cuts the trailing " AND "; at least one field must be non-null, since Substring on an
        // empty condition throws.
        condition = condition.Substring(0, condition.Length - 5);
        string cmd = string.Format("DELETE FROM {0} WHERE {1}", typeof(Table).Name, condition);
        Execute(cmd);
    }
    /// <summary>
    /// Compares against a freshly constructed Table, so only fields that differ from their defaults
    /// become conditions.
    /// </summary>
    public static List<Table> Select(Table select, string other = null) {
        return Select(select, new Table(), other);
    }
    /// <summary>
    /// A field becomes a condition when its hash in select differs from its hash in dif, e.g. level
    /// 3 against 0 gives level='3'; other is appended after the WHERE clause.
    /// </summary>
    public static List<Table> Select(Table select, Table dif, string other = null) {
        DateTime oriTime = DateTime.Now;
        List<string> querys = new List<string>();
        foreach (var info in ReflectionPlus.GetFieldsPlus(typeof(Table))) {
            // One placeholder stands in for null on both sides, so a field that is null in both is
            // left out.
            object empty = new object();
            object selectValue = info.GetValue(select) ?? empty;
            object difValue = info.GetValue(dif) ?? empty;
            if (selectValue.GetHashCode() != difValue.GetHashCode()) {
                querys.Add(string.Format("{0}='{1}'", info.Name, selectValue.ToString().Replace("'", "''")));
            }
        }
        string cmd = string.Format("SELECT * FROM {0} {1}", typeof(Table).Name, querys.Count == 0 ? string.Empty : "WHERE " + string.Join(" AND ", querys.ToArray()));
        if (!string.IsNullOrEmpty(other)) {
            cmd = string.Format("{0} {1}", cmd, other);
        }
        oriTime = DateTime.Now;
        return TExecuteQuery(cmd);
    }
    /// <summary>
    /// select is the column list and where is the condition without its keyword; a null or empty
    /// where gives no WHERE clause.
    /// </summary>
    public static List<Table> Select(string select, string where) {
        string cmd = string.Format("SELECT {0} FROM {1} {2}", select, typeof(Table).Name, where == null || where == string.Empty ? string.Empty : "WHERE " + where);
        return TExecuteQuery(cmd);
    }
}
