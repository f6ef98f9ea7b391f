// Stand-in for LINQ to SQL on the phone (System.Data.Linq) over a local "isostore:" database: no database engine,
// the database is one file in the app's isolated storage that keeps each table's rows as XML.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Linq;

namespace System.Data.Linq
{
    public enum ConflictMode { FailOnFirstConflict, ContinueOnConflict }

    public class DataContext : IDisposable
    {
        internal readonly List<ITable> tables = new List<ITable>();
        readonly string file;

        // Fills each Table<T> field, as LINQ to SQL does.
        public DataContext(string connectionString)
        {
            file = connectionString.Substring(connectionString.IndexOf("isostore:") + 9).TrimStart('/');
            foreach (var field in GetType().GetFields().Where(f => f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(Table<>)))
                field.SetValue(this, Activator.CreateInstance(field.FieldType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { this }, null));
        }

        public bool DatabaseExists()
        {
            using (var store = IsolatedStorageFile.GetUserStoreForApplication())
                return store.FileExists(file);
        }

        public void CreateDatabase() => Save(new XElement("Database"));

        // Writes the inserts, the deletes and the changes made to the rows read through this context.
        public void SubmitChanges(ConflictMode failureMode)
        {
            // failureMode is ignored and nothing is checked for conflicts, where LINQ to SQL uses
            // it to stop at the first optimistic-concurrency conflict or to collect them all.
            XElement database = Load();
            foreach (var table in tables)
                table.Submit(database);
            Save(database);
        }

        /// <summary>
        /// Does nothing here; LINQ to SQL's DataContext releases its connection and resources.
        /// </summary>
        public void Dispose() { }

        internal XElement Load()
        {
            if (!DatabaseExists())
                throw new InvalidOperationException("The database " + file + " does not exist.");
            using (var store = IsolatedStorageFile.GetUserStoreForApplication())
            using (var stream = store.OpenFile(file, FileMode.Open))
                return XElement.Load(stream);
        }

        void Save(XElement database)
        {
            using (var store = IsolatedStorageFile.GetUserStoreForApplication())
            using (var stream = store.OpenFile(file, FileMode.Create))
                database.Save(stream);
        }
    }

    internal interface ITable
    {
        void Submit(XElement database);
    }

    public sealed class Table<TEntity> : IQueryable<TEntity>, ITable where TEntity : class
    {
        /// <summary>
        /// Only properties marked [Column] are mapped, so a marked field is skipped, though LINQ to
        /// SQL maps fields too; IsPrimaryKey is never read, so deletes are matched by the entity's
        /// own Equals, not by key.
        /// </summary>
        static readonly PropertyInfo[] columns = typeof(TEntity).GetProperties().Where(p => p.IsDefined(typeof(ColumnAttribute))).ToArray();
        readonly DataContext context;
        readonly List<TEntity> inserts = new List<TEntity>(), deletes = new List<TEntity>();
        List<TEntity> rows;

        internal Table(DataContext context)
        {
            if (!typeof(TEntity).IsDefined(typeof(TableAttribute)))
                throw new InvalidOperationException("The type " + typeof(TEntity) + " is not mapped as a table.");
            this.context = context;
            context.tables.Add(this);
        }

        List<TEntity> Rows => rows ?? (rows = RowsIn(context.Load()));

        public Type ElementType => typeof(TEntity);
        public Expression Expression => Rows.AsQueryable().Expression;
        public IQueryProvider Provider => Rows.AsQueryable().Provider;

        public IEnumerator<TEntity> GetEnumerator() => Rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void InsertOnSubmit(TEntity entity) => inserts.Add(entity);

        public void DeleteOnSubmit(TEntity entity) => deletes.Add(entity);

        void ITable.Submit(XElement database)
        {
            rows = (rows ?? RowsIn(database)).Concat(inserts).Except(deletes).ToList();
            inserts.Clear();
            deletes.Clear();
            database.Elements(typeof(TEntity).Name).Remove();
            database.Add(rows.Select(row => new XElement(typeof(TEntity).Name,
                columns.Where(c => c.GetValue(row) != null).Select(c => new XElement(c.Name, c.GetValue(row))))));
        }

        static List<TEntity> RowsIn(XElement database) => database.Elements(typeof(TEntity).Name).Select(Read).ToList();

        static TEntity Read(XElement element)
        {
            var row = Activator.CreateInstance<TEntity>();
            foreach (var column in columns)
                if (element.Element(column.Name) is XElement value)
                    column.SetValue(row, TypeDescriptor.GetConverter(column.PropertyType).ConvertFromInvariantString(value.Value));
            return row;
        }
    }
}

namespace System.Data.Linq.Mapping
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DatabaseAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TableAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ColumnAttribute : Attribute
    {
        public bool IsPrimaryKey { get; set; }
    }
}
