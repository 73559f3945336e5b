/*
 * Carries one account row between callers and the BLL: a login name and password, an int comp
 * paired with its text compname, and the last sign-in time and ip. Each value is a bare get/set
 * property over a private field, with no checks.
 */
namespace Dravonex.com_Model
{
    /// <summary>
    /// 管理员 Model
    /// </summary>
    public class model_admin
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

        private string _password;
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// comp and compname are set independently, so nothing here keeps them in step; callers
        /// pass pairs such as 1 with "editor".
        /// </summary>
        private int _comp;
        public int comp
        {
            get { return _comp; }
            set { _comp = value; }
        }

        private string _compname;
        public string compname
        {
            get { return _compname; }
            set { _compname = value; }
        }

        /// <summary>
        /// Kept as text, not DateTime, so it holds whatever format the caller writes, for example
        /// "2026-12-13 10:20:30".
        /// </summary>
        private string _time;
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }

        private string _ip;
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        #endregion
    }
}
