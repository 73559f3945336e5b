/*
 * Plain record with id, name and sort properties; each setter stores its value unchanged, so nulls
 * and any int are accepted.
 */
namespace Dravonex.com_Model
{
    public class model_cls1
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

        /// <summary>
        /// Defaults to 0 when never assigned.
        /// </summary>
        private int _sort;
        public int sort
        {
            get { return _sort; }
            set { _sort = value; }
        }
        #endregion
    }
}
