using System.Collections.Generic;
using Wuqi.Webdiyer;
using Dravonex.com_DAL;
using Dravonex.com_Model;

namespace Dravonex.com_BLL
{
    /// <summary>
    /// Static pass-through to DAL_news for guestbook messages. Paged and unpaged lists exist side
    /// by side, and every count, row and failure comes from DAL_news unchanged.
    /// </summary>
    public class BLL_news
    {
        /// <summary>
        /// 留言添加
        /// </summary>
        /// <param name="news"></param>
        /// <returns></returns>
        public static int news_insert(model_news news)
        {
            return DAL_news.news_insert(news);
        }

        /// <summary>
        /// 留言列表
        /// </summary>
        /// <returns></returns>
        public static List<model_news> news_list(AspNetPager para, string table)
        {
            // The pager and table name go to DAL_news unchanged. The pager total comes from the
            // separate news_count call, so both must read the same rows to stay consistent.
            return DAL_news.news_list(para, table);
        }

        /// <summary>
        /// 留言列表
        /// </summary>
        /// <returns></returns>
        public static List<model_news> news_list()
        {
            return DAL_news.news_list();
        }
        /// <summary>
        /// 留言总数
        /// </summary>
        /// <returns></returns>
        public static int news_count()
        {
            return DAL_news.news_count();
        }
        /// <summary>
        /// 留言删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int news_delete(int id)
        {
            return DAL_news.news_delete(id);
        }
        /// <summary>
        /// 显示单个留言
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static model_news news_get(int id)
        {
            return DAL_news.news_get(id);
        }
        /// <summary>
        /// 留言更新
        /// </summary>
        /// <param name="news"></param>
        /// <returns></returns>
        public static int news_update(model_news news)
        {
            return DAL_news.news_update(news);

        }

        /// <summary>
        /// 取得栏目留言1
        /// </summary>
        /// <returns></returns>
        public static List<model_news> news_getlist1(int type)
        {
            // The type value goes to DAL_news as given, and this layer applies no filtering of its
            // own.
            return DAL_news.news_getlist1(type);
        }

        /// <summary>
        /// 取得次新公告
        /// </summary>
        /// <returns></returns>
        public static List<model_news> news_getlist2()
        {
            return DAL_news.news_getlist2();
        }

        /// <summary>
        /// 取得最新留言
        /// </summary>
        /// <returns></returns>
        public static List<model_news> news_getlist3()
        {
            return DAL_news.news_getlist3();
        }

        /// <summary>
        /// 根据关键词查找
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static List<model_news> news_like(string name)
        {
            // The keyword goes to DAL_news unchanged, with no trimming or empty-string check here.
            return DAL_news.news_like(name);
        }

        /// <summary>
        /// 通过名称取一条留言信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static model_news news_get2(string name)
        {
            // Returns one message by name. If several rows share the name, which one comes back is
            // decided by DAL_news.
            return DAL_news.news_get2(name);
        }

    }
}
