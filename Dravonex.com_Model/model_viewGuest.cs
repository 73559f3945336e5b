/*
 * Holds one guest entry: name, content, time and two int codes, each a direct get/set over a
 * private field with no checks.
 */
namespace Dravonex.com_Model
{
    public class model_viewGuest
    {
        #region 属性
        private int _id;
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _guestName;
        public string guestName
        {
            get { return _guestName; }
            set { _guestName = value; }
        }

        private string _guestContent;
        public string guestContent
        {
            get { return _guestContent; }
            set { _guestContent = value; }
        }

        /// <summary>
        /// Time is a free-form string with no parsing on set.
        /// </summary>
        private string _time;
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// view_code and news_code are separate ints that both default to 0; nothing here requires
        /// either to be set.
        /// </summary>
        private int _view_code;
        public int view_code
        {
            get { return _view_code; }
            set { _view_code = value; }
        }

        private int _news_code;
        public int news_code
        {
            get { return _news_code; }
            set { _news_code = value; }
        }
        #endregion
    }
}
