/*
 * Wraps each diary query or change in its own short-lived myDiaryContext, so no context or tracked
 * entity is shared between calls. Reads return entities whose context is already disposed. Updates
 * copy fields onto a freshly loaded row instead of attaching the caller's object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;

namespace myDiary
{
    /// <summary>
    /// 数据访问层
    /// </summary>
    public class myDiaryDataAccess
    {
        
        // 查询数据库中日记本指定ID的日记信息
       public Diary GetByID(Guid id)
       {
           Diary diary;
           using (myDiaryContext context = new myDiaryContext(myDiaryContext.ConnectionString))
           {
               // SingleOrDefault returns null when no row has this ID.
               diary = context.Diarys.SingleOrDefault(m => m.ID == id);
           }
           return diary;
       }
        //查询数据库中所有日记信息
       public List<Diary> GetAllDiary()
       {
           List<Diary> diaries;
           using (myDiaryContext context = new myDiaryContext(myDiaryContext.ConnectionString))
           {
               var query = from diary in context.Diarys
                           orderby diary.DateTime descending //按照添加时间进行倒序排列
                           select diary;
               // ToList runs the query before the using block disposes the context. Returning the
               // query itself would enumerate it against a disposed context.
               diaries = query.ToList();
           }
           return diaries;
       }
        //删除日记
       public bool DeleteDiary(Guid id)
       {
           using (myDiaryContext context = new myDiaryContext(myDiaryContext.ConnectionString))
           {
               try
               {
                   //执行删除的操作
                   Diary dr = context.Diarys.SingleOrDefault(q=>q.ID ==id);
                   context.Diarys.DeleteOnSubmit(dr);
                   // ContinueOnConflict lets SubmitChanges attempt every pending change before it
                   // reports any conflicts.
                   context.SubmitChanges(ConflictMode.ContinueOnConflict);
               }
               catch (Exception ex)
               {
                   throw ex;
               }
           }
           // Returns true only when no exception escaped; failures surface as exceptions, never as
           // false.
           return true;
       
       }
       //新增日记
       public bool AddDiary(Diary diary)
       {
           using (myDiaryContext context = new myDiaryContext(myDiaryContext.ConnectionString))
           {
               try
               {
                   //执行新增的操作
                   context.Diarys.InsertOnSubmit(diary);
                   context.SubmitChanges(ConflictMode.ContinueOnConflict);
               }
               catch (Exception ex)
               {
                   throw ex;
               }
           }
           return true;
       }
       //修改日记
       public bool UpdateDiary(Diary diary)
       {
           using (myDiaryContext context = new myDiaryContext(myDiaryContext.ConnectionString))
           {
               try
               {
                   //执行更新操作
                   var storedDiary = context.Diarys.SingleOrDefault(q => q.ID == diary.ID);
                   // Every field except ID is copied onto the tracked row, so the context detects
                   // the changes when they are submitted.
                   storedDiary.DateTime = diary.DateTime;
                   storedDiary.City = diary.City;
                   storedDiary.Weather = diary.Weather;
                   storedDiary.Content = diary.Content;
                   context.SubmitChanges(ConflictMode.ContinueOnConflict);

               
               
               }
               catch (Exception ex)
               {
                   throw ex;
               }
           }
           return true;
       }
    }
}
