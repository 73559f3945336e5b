using System.Collections.Generic;
using Dravonex.com_DAL;
using Dravonex.com_Model;

namespace Dravonex.com_BLL
{
    /// <summary>
    /// Comments on announcements and guestbook messages share model_viewGuest but use separate DAL
    /// methods, so each insert must be paired with the list call of the same kind.
    /// </summary>
    public class BLL_viewGuest
    {
        /// <summary>
        /// 公告评论
        /// </summary>
        /// <param name="guest"></param>
        /// <returns></returns>
        public static int viewGuest_insert(model_viewGuest guest)
        {
            return DAL_viewGuest.viewGuest_insert(guest);
        }
        /// <summary>
        /// 公告评论列表
        /// </summary>
        /// <param name="view_code"></param>
        /// <returns></returns>
        public static List<model_viewGuest> viewGuest_list(int view_code)
        {
            return DAL_viewGuest.viewGuest_list(view_code);
        }

        /// <summary>
        /// 添加留言
        /// </summary>
        /// <param name="guest"></param>
        /// <returns></returns>
        public static int newsGuest_insert(model_viewGuest guest)
        {
            // Guestbook entry, listed by newsGuest_list with a news_code rather than a view_code.
            return DAL_viewGuest.newsGuest_insert(guest);
        }

        /// <summary>
        /// 留言列表
        /// </summary>
        /// <param name="news_code"></param>
        /// <returns></returns>
        public static List<model_viewGuest> newsGuest_list(int news_code)
        {
            return DAL_viewGuest.newsGuest_list(news_code);
        }
    }
}
