using System.Collections.Generic;
using Dravonex.com_DAL;
using Dravonex.com_Model;

namespace Dravonex.com_BLL
{
    /// <summary>
    /// Static pass-through over DAL_link for friend links. No method adds checks, so every rule on
    /// ids, approval state and missing rows lies with DAL_link and its return value reaches the
    /// caller unchanged.
    /// </summary>
    public class BLL_link
    {
        /// <summary>
        /// 友情链接录入
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public static int link_insert(model_link link)
        {
            return DAL_link.link_insert(link);
        }
        /// <summary>
        /// 友情链接列表
        /// </summary>
        /// <returns></returns>
        public static List<model_link> link_list(int pass)
        {
            // The pass value goes to DAL_link as given, so this layer sets no default filter for
            // approval.
            return DAL_link.link_list(pass);
        }
        /// <summary>
        /// 友情链接删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int link_delete(int id)
        {
            return DAL_link.link_delete(id);
        }

        /// <summary>
        /// 友情链接修改
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public static int link_edit(model_link link)
        {
            return DAL_link.link_edit(link);
        }
        /// <summary>
        /// 按ID获得友情链接
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static model_link link_get(int id)
        {
            return DAL_link.link_get(id);
        }

        /// <summary>
        /// 友情链接列表2
        /// </summary>
        /// <param name="pass"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<model_link> link_list2(int pass, int type)
        {
            return DAL_link.link_list2(pass, type);
        }

        /// <summary>
        /// 友情链接审核
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int link_check(int id)
        {
            // Approval is a separate call from link_edit, so saving a link's fields here changes
            // approval only if DAL_link does so.
            return DAL_link.link_check(id);
        }
    }
}
