using System.Data;
using System.Collections.Generic;
using Dravonex.com_DAL;
using Dravonex.com_Model;

namespace Dravonex.com_BLL
{
    /// <summary>
    /// Static pass-through to DAL_cls1 for first-level sections.
    /// </summary>
    public class BLL_cls1
    {
        /// <summary>
        /// 一级栏目录入
        /// </summary>
        /// <param name="cls"></param>
        /// <returns></returns>
        public static int cls1Insert(model_cls1 cls)
        {
            return DAL_cls1.cls1Insert(cls);
        }
        /// <summary>
        /// 一级栏目列表
        /// </summary>
        /// <returns></returns>
        public static DataSet cls1DataSet()
        {
            return DAL_cls1.cls1DataSet();
        }

        /// <summary>
        /// 一级栏目信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static model_cls1 cls1_get(int id)
        {
            return DAL_cls1.cls1_get(id);
        }

        /// <summary>
        /// 一级栏目修改
        /// </summary>
        /// <param name="cls"></param>
        /// <returns></returns>
        public static int cls1Edit(model_cls1 cls)
        {
            return DAL_cls1.cls1Edit(cls);
        }

        /// <summary>
        /// 一级栏目删除检查
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool cls1DelCheck(int id)
        {
            // Run before cls1Delete. cls1Delete does not call it, so deleting a section without
            // checking first goes straight to DAL_cls1.
            return DAL_cls1.cls1DelCheck(id);
        }
        /// <summary>
        /// 一级栏目删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int cls1Delete(int id)
        {
            // Deletes with no check of its own. Any guard against sections still in use relies on
            // the caller having run cls1DelCheck first.
            return DAL_cls1.cls1Delete(id);
        }

        /// <summary>
        /// 一级栏目列表
        /// </summary>
        /// <returns></returns>
        public static List<model_cls1> cls1_list()
        {
            return DAL_cls1.cls1_list();
        }

    }
}
