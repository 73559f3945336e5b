/*
 * Holds one log entry of id, name, time and IP; the empty constructor leaves ints at 0 and strings
 * null until properties are set.
 */
namespace Dravonex.com_Model
{
    /// <summary>
    /// 系统日志记录类
    /// </summary>
    public class model_log
    {
        public model_log()
        { }
        #region Model

        #region 属性

        private int _id;
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _logname;
        public string logName
        {
            get { return _logname; }
            set { _logname = value; }
        }

        /// <summary>
        /// Time is a string, so its format is whatever the caller writes; no date parsing occurs.
        /// </summary>
        private string _logtime;
        public string logTime
        {
            get { return _logtime; }
            set { _logtime = value; }
        }

        private string _logip;
        public string logIP
        {
            get { return _logip; }
            set { _logip = value; }
        }

        #endregion Model

        #endregion

    }
}
