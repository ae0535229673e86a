using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace BELDANOR.Sql
{
    /// <summary>
    /// SQLite access of the newer generation: project databases (tree items, drawing elements,
    /// components, descriptions, products, resource rows, userlock, version) and article
    /// databases (articles, components, descriptions). Every call opens its own connection to the
    /// file it is given. Columns are named as in UpdateDatabase2 (type, pid, uid, cid, gid, name,
    /// points, sequence, combined, pins, ports, x00 ...); a column maps to the row property of the
    /// same name with a capital first letter (x05 to X05, pid to Pid). Values always go in as
    /// parameters; table names come from the callers' fixed texts.
    /// </summary>
    public static class SqlService
    {
        #region Layouts

        private static string Xs(int last) => string.Join(", ", Enumerable.Range(0, last + 1).Select(i => "x" + i.ToString("00")));

        private static readonly string ElementColumns = "type, pid, uid, cid, gid, name, points, sequence, combined, pins, ports, " + Xs(50);
        private static readonly string ItemColumns = "type, pid, uid, name, description, " + Xs(60);
        private static readonly string ComponentColumns = "type, pid, uid, cid, " + Xs(80);
        private static readonly string DescriptionColumns = "type, pid, uid, cid, " + Xs(29);
        private static readonly string ProductColumns = "type, pid, uid, cid, " + Xs(80);
        private static readonly string UserlockColumns = "state, user, timestamp";

        private static string Layout(string columns) => "(" + string.Join(", ", columns.Split(", ").Select(c => c + " TEXT")) + ")";

        #endregion

        #region Core

        private static SQLiteConnection Open(string database)
        {
            SQLiteConnection connection = new SQLiteConnection($"Data Source={database}");
            connection.ParseViaFramework = true;
            connection.Open();
            return connection;
        }

        private static void Execute(SQLiteConnection connection, string sql)
        {
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        private static void Create(SQLiteConnection connection, string table, string columns)
        {
            Execute(connection, "CREATE TABLE IF NOT EXISTS " + table + " " + Layout(columns) + ";");
        }

        private static bool TableExists(SQLiteConnection connection, string table)
        {
            using (SQLiteCommand command = new SQLiteCommand("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = @name;", connection))
            {
                command.Parameters.AddWithValue("@name", table);
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        private static string ToText(object value)
        {
            switch (value)
            {
                case null: return "";
                case Guid guid: return guid.ToString();
                case Enum e: return e.ToString();
                default: return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        private static object FromText(Type type, string text)
        {
            if (type == typeof(string)) return text ?? "";
            if (type == typeof(Guid)) return string.IsNullOrEmpty(text) ? Guid.Empty : new Guid(text);
            if (type == typeof(int)) return int.TryParse(text, out int i) ? i : 0;
            if (type.IsEnum) return string.IsNullOrEmpty(text) ? Activator.CreateInstance(type) : Enum.Parse(type, text);
            return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static PropertyInfo Property(Type type, string column) =>
            type.GetProperty(char.ToUpperInvariant(column[0]) + column.Substring(1));

        /// <summary>
        /// Inserts the rows in one transaction; each column takes the value of its property.
        /// </summary>
        private static void InsertRows<T>(SQLiteConnection connection, string table, string columns, IEnumerable<T> rows, Func<T, string, string> extra = null)
        {
            string[] names = columns.Split(", ");
            string sql = "INSERT INTO " + table + " (" + columns + ") VALUES (" + string.Join(", ", names.Select(n => "@" + n)) + ");";
            using (var transaction = connection.BeginTransaction())
            using (SQLiteCommand command = new SQLiteCommand(sql, connection, transaction))
            {
                foreach (T row in rows)
                {
                    command.Parameters.Clear();
                    foreach (string name in names)
                    {
                        string value = extra?.Invoke(row, name);
                        if (value == null)
                        {
                            PropertyInfo property = Property(typeof(T), name);
                            value = property != null ? ToText(property.GetValue(row)) : "";
                        }
                        command.Parameters.AddWithValue("@" + name, value);
                    }
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Reads the rows of a table (optionally WHERE column = value) into new objects; each
        /// column present in the table fills the property of its name, so older layouts with
        /// fewer columns read as well.
        /// </summary>
        private static List<T> ReadRows<T>(SQLiteConnection connection, string table, string whereColumn, IEnumerable<string> whereValues, Action<T, SQLiteDataReader> extra = null) where T : new()
        {
            List<T> rows = new List<T>();
            if (!TableExists(connection, table))
                return rows;

            List<string> values = whereValues?.ToList();
            string sql = "SELECT * FROM " + table;
            if (whereColumn != null)
                sql += " WHERE " + whereColumn + " IN (" + string.Join(", ", values.Select((v, i) => "@w" + i)) + ")";
            sql += " ORDER BY rowid;";
            if (values != null && values.Count == 0)
                return rows;

            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                if (values != null)
                {
                    for (int i = 0; i < values.Count; i++)
                        command.Parameters.AddWithValue("@w" + i, values[i]);
                }
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        T row = new T();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            PropertyInfo property = Property(typeof(T), reader.GetName(i));
                            if (property != null && property.CanWrite)
                            {
                                string text = reader.IsDBNull(i) ? "" : Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture);
                                property.SetValue(row, FromText(property.PropertyType, text));
                            }
                        }
                        extra?.Invoke(row, reader);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        private static void DeleteRows(string database, string table, string whereColumn, IEnumerable<string> whereValues, bool vacuum = false)
        {
            using (SQLiteConnection connection = Open(database))
            {
                if (!TableExists(connection, table))
                    return;
                if (whereColumn == null)
                {
                    Execute(connection, "DELETE FROM " + table + ";");
                }
                else
                {
                    using (var transaction = connection.BeginTransaction())
                    using (SQLiteCommand command = new SQLiteCommand("DELETE FROM " + table + " WHERE " + whereColumn + " = @value;", connection, transaction))
                    {
                        foreach (string value in whereValues)
                        {
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("@value", value);
                            command.ExecuteNonQuery();
                        }
                        transaction.Commit();
                    }
                }
                if (vacuum)
                    Execute(connection, "VACUUM;");
            }
        }

        /// <summary>
        /// Deletes the rows whose uid is in the list and inserts the given rows in one
        /// transaction, so an insert that fails leaves the old rows in place; vacuum compacts the
        /// file afterwards.
        /// </summary>
        private static void ReplaceRows<T>(string database, string table, string columns, IEnumerable<string> uids, IEnumerable<T> rows, Func<T, string, string> extra = null, bool vacuum = false)
        {
            using (SQLiteConnection connection = Open(database))
            {
                using (var transaction = connection.BeginTransaction())
                {
                    Create(connection, table, columns);
                    using (SQLiteCommand command = new SQLiteCommand("DELETE FROM " + table + " WHERE uid = @value;", connection, transaction))
                    {
                        foreach (string value in uids)
                        {
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("@value", value);
                            command.ExecuteNonQuery();
                        }
                    }
                    InsertRows(connection, table, columns, rows, extra);
                    transaction.Commit();
                }
                if (vacuum)
                    Execute(connection, "VACUUM;");
            }
        }

        #endregion

        #region Components (children kept as their XML in the column "subs")

        private static string SubsOf(SqlComponent component)
        {
            XElement element = component.GetXElement("component");
            return new XElement("subs", element.Elements()).ToString(SaveOptions.DisableFormatting);
        }

        private static void ReadSubs(SqlComponent component, SQLiteDataReader reader)
        {
            int index = Enumerable.Range(0, reader.FieldCount).FirstOrDefault(i => reader.GetName(i) == "subs", -1);
            if (index < 0 || reader.IsDBNull(index)) return;
            string subs = reader.GetString(index);
            if (string.IsNullOrEmpty(subs)) return;

            // The child lists are read back through SqlComponent's own XElement constructor.
            XElement element = component.GetXElement("component");
            element.RemoveNodes();
            element.Add(XElement.Parse(subs).Elements());
            SqlComponent read = new SqlComponent(element);
            component.Datapoints = read.Datapoints;
            component.Wires = read.Wires;
            component.Interfaces = read.Interfaces;
            component.Ports = read.Ports;
            component.Articles = read.Articles;
            component.AdditionalArticles = read.AdditionalArticles;
            component.Overrides = read.Overrides;
        }

        private static void InsertComponents(string database, string table, List<SqlComponent> components)
        {
            using (SQLiteConnection connection = Open(database))
            {
                Create(connection, table, ComponentColumns + ", subs");
                InsertRows(connection, table, ComponentColumns + ", subs", components, (c, column) => column == "subs" ? SubsOf(c) : null);
            }
        }

        private static List<SqlComponent> ReadComponents(string database, string table, string whereColumn, IEnumerable<string> values)
        {
            using (SQLiteConnection connection = Open(database))
            {
                return ReadRows<SqlComponent>(connection, table, whereColumn, values, ReadSubs);
            }
        }

        #endregion

        #region Project: tree items

        /// <summary>Reads all tree items of a project database, flat, in stored order.</summary>
        public static List<SqlItem> Read(string database)
        {
            using (SQLiteConnection connection = Open(database))
            {
                return ReadRows<SqlItem>(connection, "items", null, null);
            }
        }

        /// <summary>Appends the items (already flattened by the caller) to the table "items".</summary>
        public static void Insert(string database, List<SqlItem> items)
        {
            using (SQLiteConnection connection = Open(database))
            {
                Create(connection, "items", ItemColumns);
                InsertRows(connection, "items", ItemColumns, items);
            }
        }

        /// <summary>Deletes every tree item.</summary>
        public static void Delete(string database)
        {
            DeleteRows(database, "items", null, null);
        }

        #endregion

        #region Project: drawing elements

        /// <summary>Appends the elements to a table of the element layout.</summary>
        public static void SqlDrawingInsertAll(string database, string table, List<SqlElement> elements)
        {
            using (SQLiteConnection connection = Open(database))
            {
                Create(connection, table, ElementColumns);
                InsertRows(connection, table, ElementColumns, elements);
            }
        }

        /// <summary>
        /// Export form with two tables: the top-level elements and, flattened, their sub-elements.
        /// </summary>
        public static void SqlDrawingInsertAll(string database, string table, string subtable, List<SqlElement> elements, List<SqlElement> subelements)
        {
            SqlDrawingInsertAll(database, table, elements);
            SqlDrawingInsertAll(database, subtable, subelements);
        }

        /// <summary>Reads the elements of one page (pid = uid).</summary>
        public static List<SqlElement> SqlDrawingReadElements(Guid uid, string database, string table)
        {
            using (SQLiteConnection connection = Open(database))
            {
                return ReadRows<SqlElement>(connection, table, "pid", new[] { uid.ToString() });
            }
        }

        /// <summary>
        /// Reads a version 2 element table (split tables, no pins/ports yet); a null uid reads all
        /// rows.
        /// </summary>
        public static List<SqlElement> SqlDrawingReadVersion2Elements(Guid? uid, string database, string table)
        {
            using (SQLiteConnection connection = Open(database))
            {
                return ReadRows<SqlElement>(connection, table, uid == null ? null : "pid", uid == null ? null : new[] { uid.Value.ToString() });
            }
        }

        /// <summary>
        /// Reads a version 1 table ("elements" or "subelements", no combined column yet); a null
        /// uid reads all rows.
        /// </summary>
        public static List<SqlElement> SqlDrawingReadVersion1Elements(Guid? uid, string database, string table)
        {
            return SqlDrawingReadVersion2Elements(uid, database, table);
        }

        /// <summary>Deletes the elements of one page (pid = uid).</summary>
        public static void SqlDrawingDeleteAll(Guid uid, string database, string table)
        {
            DeleteRows(database, table, "pid", new[] { uid.ToString() });
        }

        #endregion

        #region Project: components, descriptions, products

        public static void SqlInsertComponents(string database, List<SqlComponent> components)
        {
            InsertComponents(database, "components", components);
        }

        /// <summary>Reads the components of all pages.</summary>
        public static List<SqlComponent> SqlReadComponents(string database)
        {
            return ReadComponents(database, "components", null, null);
        }

        /// <summary>Deletes the components of the given pages (pid).</summary>
        public static void SqlDeleteComponents(string database, List<Guid> pids)
        {
            DeleteRows(database, "components", "pid", pids.Select(x => x.ToString()));
        }

        public static void SqlInsertDescriptions(string database, List<SqlDescription> descriptions)
        {
            using (SQLiteConnection connection = Open(database))
            {
                Create(connection, "descriptions", DescriptionColumns);
                InsertRows(connection, "descriptions", DescriptionColumns, descriptions);
            }
        }

        /// <summary>Reads the descriptions of one page (pid = uid).</summary>
        public static List<SqlDescription> SqlReadDescriptions(Guid uid, string database)
        {
            using (SQLiteConnection connection = Open(database))
            {
                return ReadRows<SqlDescription>(connection, "descriptions", "pid", new[] { uid.ToString() });
            }
        }

        public static void SqlInsertProducts(string database, List<SqlProduct> products)
        {
            using (SQLiteConnection connection = Open(database))
            {
                Create(connection, "products", ProductColumns);
                InsertRows(connection, "products", ProductColumns, products);
            }
        }

        /// <summary>Reads the products of one loop page (pid = uid).</summary>
        public static List<SqlProduct> SqlReadProducts(Guid uid, string database)
        {
            using (SQLiteConnection connection = Open(database))
            {
                return ReadRows<SqlProduct>(connection, "products", "pid", new[] { uid.ToString() });
            }
        }

        #endregion

        #region Project: resource rows (10, 20, 99 columns), fastpicker

        public static List<SqlItem10> Sql10Read(string database, string table)
        {
            using (SQLiteConnection connection = Open(database))
            {
                return ReadRows<SqlItem10>(connection, table, null, null);
            }
        }

        public static void Sql10Insert(string database, List<SqlItem10> items, string table)
        {
            using (SQLiteConnection connection = Open(database))
            {
                Create(connection, table, Xs(10));
                InsertRows(connection, table, Xs(10), items);
            }
        }

        public static void Sql10Delete(string database, string table)
        {
            DeleteRows(database, table, null, null);
        }

        public static List<SqlItem20> Sql20Read(string database, string table)
        {
            using (SQLiteConnection connection = Open(database))
            {
                return ReadRows<SqlItem20>(connection, table, null, null);
            }
        }

        public static void Sql20Insert(string database, List<SqlItem20> items, string table)
        {
            using (SQLiteConnection connection = Open(database))
            {
                Create(connection, table, Xs(20));
                InsertRows(connection, table, Xs(20), items);
            }
        }

        public static void Sql20Delete(string database, string table)
        {
            DeleteRows(database, table, null, null);
        }

        public static List<SqlItem99> Sql99Read(string database, string table)
        {
            using (SQLiteConnection connection = Open(database))
            {
                return ReadRows<SqlItem99>(connection, table, null, null);
            }
        }

        public static void Sql99Insert(string database, List<SqlItem99> items, string table)
        {
            using (SQLiteConnection connection = Open(database))
            {
                Create(connection, table, Xs(99));
                InsertRows(connection, table, Xs(99), items);
            }
        }

        public static void Sql99Delete(string database, string table)
        {
            DeleteRows(database, table, null, null);
        }

        public static List<SqlComponent> SqlReadFastpicker(string database, string table)
        {
            return ReadComponents(database, table, null, null);
        }

        public static void SqlFastpickerInsert(string database, string table, List<SqlComponent> components)
        {
            InsertComponents(database, table, components);
        }

        public static void SqlFastpickerDelete(string database, string table)
        {
            DeleteRows(database, table, null, null);
        }

        #endregion

        #region Userlock, version, lock

        /// <summary>
        /// Reads the lock row of the table; null when there is none.
        /// </summary>
        public static SqlUserlock SqlUserlockRead(string database, string table)
        {
            using (SQLiteConnection connection = Open(database))
            {
                return ReadRows<SqlUserlock>(connection, table, null, null).LastOrDefault();
            }
        }

        /// <summary>
        /// Writes the lock row: the table holds one row, which this call replaces.
        /// </summary>
        public static void SqlUserlockInsert(string database, SqlUserlock userlock, string table)
        {
            using (SQLiteConnection connection = Open(database))
            {
                Create(connection, table, UserlockColumns);
                Execute(connection, "DELETE FROM " + table + ";");
                InsertRows(connection, table, UserlockColumns, new[] { userlock });
            }
        }

        /// <summary>
        /// The database version (table Version, column current); "" when the file has none.
        /// </summary>
        public static string Version(string database)
        {
            using (SQLiteConnection connection = Open(database))
            {
                if (!TableExists(connection, "Version"))
                    return "";
                using (SQLiteCommand command = new SQLiteCommand("SELECT current FROM Version;", connection))
                {
                    return Convert.ToString(command.ExecuteScalar()) ?? "";
                }
            }
        }

        /// <summary>
        /// True when the database may not be written: the file is read-only or missing, or its
        /// userlock row is held (state "1") by another user than the one in G_CacheSettings.
        /// </summary>
        public static bool Locked(string database)
        {
            if (string.IsNullOrEmpty(database) || !File.Exists(database))
                return true;
            if (new FileInfo(database).IsReadOnly)
                return true;
            SqlUserlock userlock = SqlUserlockRead(database, "userlock");
            if (userlock != null && userlock.State == "1")
                return userlock.User != G_CacheSettings.G?.Email;
            return false;
        }

        #endregion

        #region Article database: articles, components, descriptions

        public static void SqlArticleDatabaseInsert(string database, List<SqlComponent> articles)
        {
            InsertComponents(database, "articles", articles);
        }

        /// <summary>All articles, or those whose uid is in the list.</summary>
        public static List<SqlComponent> SqlArticleDatabaseReadArticles(string database, List<Guid> uids = null)
        {
            return ReadComponents(database, "articles", uids == null ? null : "uid", uids?.Select(x => x.ToString()));
        }

        /// <summary>Deletes the articles of the list; vacuum compacts the file afterwards.</summary>
        public static void SqlArticleDatabaseDelete(string database, List<Guid> uids, bool vacuum = false)
        {
            DeleteRows(database, "articles", "uid", uids.Select(x => x.ToString()), vacuum);
        }

        /// <summary>
        /// Replaces the articles of the uid list by the given ones in one transaction, so a failed
        /// insert keeps the old entries; vacuum compacts the file afterwards.
        /// </summary>
        public static void SqlArticleDatabaseReplace(string database, List<Guid> uids, List<SqlComponent> articles, bool vacuum = false)
        {
            ReplaceRows(database, "articles", ComponentColumns + ", subs", uids.Select(x => x.ToString()), articles, (c, column) => column == "subs" ? SubsOf(c) : null, vacuum);
        }

        public static void SqlArticleDatabaseClear(string database)
        {
            DeleteRows(database, "articles", null, null, true);
        }

        public static void SqlComponentDatabaseInsert(string database, List<SqlComponent> components)
        {
            InsertComponents(database, "components", components);
        }

        /// <summary>All components, or those whose uid is in the list.</summary>
        public static List<SqlComponent> SqlComponentDatabaseReadComponents(string database, List<Guid> uids = null)
        {
            return ReadComponents(database, "components", uids == null ? null : "uid", uids?.Select(x => x.ToString()));
        }

        /// <summary>Deletes the components of the list; vacuum compacts the file afterwards.</summary>
        public static void SqlComponentDatabaseDelete(string database, List<Guid> uids, bool vacuum = false)
        {
            DeleteRows(database, "components", "uid", uids.Select(x => x.ToString()), vacuum);
        }

        /// <summary>
        /// Replaces the components of the uid list by the given ones in one transaction, so a
        /// failed insert keeps the old entries; vacuum compacts the file afterwards.
        /// </summary>
        public static void SqlComponentDatabaseReplace(string database, List<Guid> uids, List<SqlComponent> components, bool vacuum = false)
        {
            ReplaceRows(database, "components", ComponentColumns + ", subs", uids.Select(x => x.ToString()), components, (c, column) => column == "subs" ? SubsOf(c) : null, vacuum);
        }

        public static void SqlComponentDatabaseClear(string database)
        {
            DeleteRows(database, "components", null, null, true);
        }

        public static void SqlDescriptionDatabaseInsert(string database, List<SqlDescription> descriptions)
        {
            SqlInsertDescriptions(database, descriptions);
        }

        /// <summary>All descriptions, or those whose uid is in the list.</summary>
        public static List<SqlDescription> SqlDescriptionDatabaseRead(string database, List<Guid> uids = null)
        {
            using (SQLiteConnection connection = Open(database))
            {
                return ReadRows<SqlDescription>(connection, "descriptions", uids == null ? null : "uid", uids?.Select(x => x.ToString()));
            }
        }

        /// <summary>Deletes the descriptions of the list; vacuum compacts the file afterwards.</summary>
        public static void SqlDescriptionDatabaseDelete(string database, List<Guid> uids, bool vacuum = false)
        {
            DeleteRows(database, "descriptions", "uid", uids.Select(x => x.ToString()), vacuum);
        }

        /// <summary>
        /// Replaces the descriptions of the uid list by the given ones in one transaction, so a
        /// failed insert keeps the old entries; vacuum compacts the file afterwards.
        /// </summary>
        public static void SqlDescriptionDatabaseReplace(string database, List<Guid> uids, List<SqlDescription> descriptions, bool vacuum = false)
        {
            ReplaceRows(database, "descriptions", DescriptionColumns, uids.Select(x => x.ToString()), descriptions, null, vacuum);
        }

        public static void SqlDescriptionDatabaseClear(string database)
        {
            DeleteRows(database, "descriptions", null, null, true);
        }

        #endregion
    }
}
