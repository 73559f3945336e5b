/*
 * Carries one link record: name, address, image, two int flags and a time, each stored as given
 * with no parsing or validation.
 */
namespace Dravonex.com_Model
{
    /// <summary>
    /// 友情链接 Model
    /// </summary>
    public class model_link
    {
        #region 属性
        
        private int _id;
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _linkname;
        public string linkname
        {
            get { return _linkname; }
            set { _linkname = value; }
        }

        /// <summary>
        /// The address is kept as a raw string; nothing here checks its format or that it is
        /// non-null.
        /// </summary>
        private string _linkurl;
        public string linkurl
        {
            get { return _linkurl; }
            set { _linkurl = value; }
        }

        private string _linkimg;
        public string linkimg
        {
            get { return _linkimg; }
            set { _linkimg = value; }
        }

        private int _type;
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// type and pass default to 0 if never set, so an unset record cannot be told apart from
        /// one explicitly given 0.
        /// </summary>
        private int _pass;
        public int pass
        {
            get { return _pass; }
            set { _pass = value; }
        }

        private string _time;
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }

        #endregion
    }
}
