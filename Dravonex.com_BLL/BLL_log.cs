/*
 * Static pass-through for login-log records: each method forwards to the DAL_log method of the
 * same name and returns its result unchanged. Wuqi.Webdiyer is imported only for the AspNetPager
 * that log_list passes on.
 */
using System.Collections.Generic;
using Dravonex.com_DAL;
using Dravonex.com_Model;
using Wuqi.Webdiyer;

namespace Dravonex.com_BLL
{
    public class BLL_log
    {
        /// <summary>
        /// 登陆日志录入
        /// </summary>
        /// <param name="log"></param>
        /// <returns></returns>
        public static int log_insert(model_log log)
        {
            return DAL_log.log_insert(log);
        }

        /// <summary>
        /// 登录日志列表
        /// </summary>
        /// <returns></returns>
        public static List<model_log> log_list(AspNetPager pager)
        {
            return DAL_log.log_list(pager);
        }

        /// <summary>
        /// 登陆日志数量
        /// </summary>
        /// <returns></returns>
        public static int log_count()
        {
            return DAL_log.log_count();
        }

        /// <summary>
        /// 日志清空
        /// </summary>
        /// <returns></returns>
        public static int log_delete()
        {
            // Takes no argument, so no filter reaches DAL_log.log_delete from this layer.
            return DAL_log.log_delete();
        }
    }
}
