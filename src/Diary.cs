/*
 * Maps one diary entry to a LINQ to SQL table row. The Guid ID is the primary key, and the city,
 * timestamp, weather and text are plain columns.
 */
using System;
using System.Data.Linq.Mapping;

namespace myDiary
{
    [Table]
    public class Diary
    {
        private Guid _id;
        private string _city;
        private DateTime _datetime;
        private string _weather;
        private string _content;
        [Column(IsPrimaryKey = true)]
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }
        [Column]
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }
        [Column]
        public DateTime DateTime
        {
            // GetAllDiary sorts newest first by this value, and both save paths on AddDiary
            // overwrite it with the current time.
            get { return _datetime; }
            set { _datetime = value; }
        }
        [Column]
        public string Weather
        {
            get { return _weather; }
            set { _weather = value; }
        }
        [Column]
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        
    
    }
}
