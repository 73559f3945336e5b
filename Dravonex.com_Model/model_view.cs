/*
 * Carries one content record with text fields, two int flags and two int codes; each property
 * simply reads or writes its private field, so values pass through unchanged and unset fields stay
 * at their defaults.
 */
namespace Dravonex.com_Model
{
    public class model_view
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

        private string _author;
        public string author
        {
            get { return _author; }
            set { _author = value; }
        }

        
        private string _related;
        public string related
        {
            get { return _related; }
            set { _related = value; }
        }

        private string _source;
        public string source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// Stored as text rather than a date type; no parsing or format check happens on set.
        /// </summary>
        private string _time;
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }

        private string _content;
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// typer and checker are plain ints that read as 0 until assigned; no allowed range is
        /// enforced.
        /// </summary>
        private int _typer;
        public int typer
        {
            get { return _typer; }
            set { _typer = value; }
        }

        private int _checker;
        public int checker
        {
            get { return _checker; }
            set { _checker = value; }
        }

        /// <summary>
        /// cls1_code and cls2_code are stored independently, so nothing here keeps them consistent
        /// with each other or with any model_cls1 or model_cls2 id.
        /// </summary>
        private int _cls1_code;
        public int cls1_code
        {
            get { return _cls1_code; }
            set { _cls1_code = value; }
        }

        private int _cls2_code;
        public int cls2_code
        {
            get { return _cls2_code; }
            set { _cls2_code = value; }
        }

        private string _her;
        public string her
        {
            get { return _her; }
            set { _her = value; }
        }

        
        #endregion
    }
}
