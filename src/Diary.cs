using System;

namespace myDiary
{
    public class Diary
    {
        private Guid _id;
        private string _city;
        private DateTime _datetime;
        private string _weather;
        private string _content;
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }
        public DateTime DateTime
        {
            get { return _datetime; }
            set { _datetime = value; }
        }
        public string Weather
        {
            get { return _weather; }
            set { _weather = value; }
        }
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        
    
    }
}
