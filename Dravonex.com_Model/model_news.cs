/*
 * Plain data holder for one row: an id, a name, content, a source, a text time, an int type and a
 * related text. Each is a get/set property over a private field with no checks, so unset ints read
 * 0 and unset strings read null.
 */
namespace Dravonex.com_Model
{
    /// <summary>
    /// 留言 Model
    /// </summary>
    public class model_news
    {
        #region 属性
        private int _id;
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _content;
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        private string _source;
        public string source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// Stored as text rather than DateTime, so ordering or comparing times depends on the
        /// format the writer used.
        /// </summary>
        private string _time;
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }

        private int _type;
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _related;
        public string related
        {
            get { return _related; }
            set { _related = value; }
        }
        #endregion
    }
}
