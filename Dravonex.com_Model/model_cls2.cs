/*
 * Same shape as model_cls1 plus a cls1_code int; every property is a direct read and write of its
 * backing field with no checks.
 */
namespace Dravonex.com_Model
{
    public class model_cls2
    {
        #region 属性
        private int _id;
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _cls_name;
        public string cls_name
        {
            get { return _cls_name; }
            set { _cls_name = value; }
        }

        private int _sort;
        public int sort
        {
            get { return _sort; }
            set { _sort = value; }
        }

        /// <summary>
        /// Plain int with no link enforced here; an unset value reads as 0.
        /// </summary>
        private int _cls1_code;
        public int cls1_code
        {
            get { return _cls1_code; }
            set { _cls1_code = value; }
        }
        #endregion
    }
}
