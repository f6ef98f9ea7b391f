/*
 * LINQ to SQL context for the local diary database file in isolated storage. It exposes the single
 * Diary table as Diarys.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace myDiary
{
    /// <summary>
    /// 数据上下文对象
    /// </summary>
    [Database]
    public class myDiaryContext : DataContext
    {
        public const string ConnectionString = "Data source = isostore:/myDiary.sdf";

        public myDiaryContext(string connectionstring) : base(connectionstring) { }

        public Table<Diary> Diarys;
    }
}
