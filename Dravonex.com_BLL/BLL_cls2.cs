/*
 * Static pass-through for second-level column records: each public method hands its arguments
 * unchanged to the DAL_cls2 method of the same name and returns that result as is. There are no
 * checks, caching or shared state here, so how missing ids, nulls or failures turn out depends
 * entirely on DAL_cls2.
 */
using System.Data;
using System.Collections.Generic;
using Dravonex.com_DAL;
using Dravonex.com_Model;

namespace Dravonex.com_BLL
{
    public class BLL_cls2
    {
        /// <summary>
        /// 二级栏目列表
        /// </summary>
        /// <returns></returns>
        public static DataSet cls2DataSet()
        {
            return DAL_cls2.cls2DataSet();
        }

        /// <summary>
        /// 二级栏目录入
        /// </summary>
        /// <param name="cls2"></param>
        /// <returns></returns>
        public static int cls2Insert(model_cls2 cls2)
        {
            return DAL_cls2.cls2Insert(cls2);
        }
        /// <summary>
        /// 二级栏目删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int cls2Delete(int id)
        {
            return DAL_cls2.cls2Delete(id);
        }
        /// <summary>
        /// 二级栏目信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static model_cls2 cls2_get(int id)
        {
            return DAL_cls2.cls2_get(id);
        }

        /// <summary>
        /// 二级栏目信息2
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cls1_code"></param>
        /// <returns></returns>
        public static model_cls2 cls2_get2(int id, int cls1_code)
        {
            // Both keys go to DAL_cls2 in this order, id first, then cls1_code; swapped arguments
            // at a call site are not caught here.
            return DAL_cls2.cls2_get2(id, cls1_code);
        }

        /// <summary>
        /// Unlike cls2_get2, takes no id, only cls1_code, yet still returns a single model_cls2.
        /// </summary>
        public static model_cls2 cls2_get3(int cls1_code)
        {
            return DAL_cls2.cls2_get3(cls1_code);
        }

        /// <summary>
        /// 二级栏目修改
        /// </summary>
        /// <param name="cls2"></param>
        /// <returns></returns>
        public static int cls2Edit(model_cls2 cls2)
        {
            return DAL_cls2.cls2Edit(cls2);
        }
        /// <summary>
        /// 二级栏目列表
        /// </summary>
        /// <returns></returns>
        public static List<model_cls2> cls2_list(string cls1_code)
        {
            // Here cls1_code is a string, while class1 and cls2_get2 take it as an int, so callers
            // must pass the matching type.
            return DAL_cls2.cls2_list(cls1_code);
        }

        public static DataTable cls2_table(string cls1_code)
        {
            return DAL_cls2.cls2_table(cls1_code);
        }

        public static List<model_cls2> class1(int cls1_code)
        {
            return DAL_cls2.class1(cls1_code);
        }
    }
}
