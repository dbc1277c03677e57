// Stand-in for SQLite4Unity3d: its names mapped onto sqlite-net-pcl (namespace SQLite), the same ORM.
using System;
using System.Collections;
using System.Reflection;

namespace SQLite4Unity3d
{
    // Same values as SQLite's native open flags.
    [Flags]
    public enum SQLiteOpenFlags
    {
        ReadWrite = 2,
        Create = 4
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class AutoIncrementAttribute : Attribute { }

    // sqlite-net only recognises its own attribute types, so before each call the table mapping of a type that carries
    // these attributes is built (and cached by sqlite-net) with the matching implicit-key flags.
    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        public SQLiteConnection(string databasePath, SQLiteOpenFlags openFlags, bool storeDateTimeAsTicks)
            : base(databasePath, (SQLite.SQLiteOpenFlags)(int)openFlags, storeDateTimeAsTicks) { }

        public SQLite.CreateTableResult CreateTable<T>()
        {
            Prime(typeof(T));
            return base.CreateTable<T>(KeyFlags(typeof(T)));
        }

        public new SQLite.TableQuery<T> Table<T>() where T : new()
        {
            Prime(typeof(T));
            return base.Table<T>();
        }

        public new int DeleteAll<T>()
        {
            Prime(typeof(T));
            return base.DeleteAll<T>();
        }

        public new int Insert(object obj)
        {
            if (obj != null) Prime(obj.GetType());
            return base.Insert(obj);
        }

        public int InsertAll(IEnumerable objects)
        {
            foreach (var obj in objects)
                if (obj != null) Prime(obj.GetType());
            return base.InsertAll(objects);
        }

        void Prime(Type type) => GetMapping(type, KeyFlags(type));

        static SQLite.CreateFlags KeyFlags(Type type)
        {
            foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.IsDefined(typeof(PrimaryKeyAttribute), true)) continue;
                if (p.Name != SQLite.Orm.ImplicitPkName)
                    throw new NotSupportedException("SQLite4Unity3d stand-in: the [PrimaryKey] property of " + type.Name +
                                                    " must be named " + SQLite.Orm.ImplicitPkName);
                return SQLite.CreateFlags.ImplicitPK |
                       (p.IsDefined(typeof(AutoIncrementAttribute), true) ? SQLite.CreateFlags.AutoIncPK : SQLite.CreateFlags.None);
            }
            return SQLite.CreateFlags.None;
        }
    }
}
