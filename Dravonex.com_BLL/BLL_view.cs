using System.Data;
using System.Collections.Generic;
using Wuqi.Webdiyer;
using Dravonex.com_Model;
using Dravonex.com_DAL;

namespace Dravonex.com_BLL
{
    /// <summary>
    /// Static pass-through to DAL_view for announcements. It adds no validation, paging logic or
    /// caching, so every result, count and failure comes from DAL_view unchanged.
    /// </summary>
    public class BLL_view
    {
        /// <summary>
        /// 录入公告
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public static int view_insert(model_view view)
        {
            return DAL_view.view_insert(view);
        }

        /// <summary>
        /// 检索公告名称是否存在
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool view_checkName(string name)
        {
            // Name lookup for announcements, usually run before view_insert. Both are separate
            // calls, so two requests can each pass the check before either inserts.
            return DAL_view.view_checkName(name);
        }

        public static int view_count()
        {
            return DAL_view.view_count();
        }
        /// <summary>
        /// 公告信息列表
        /// </summary>
        /// <returns></returns>
        public static List<model_view> view_list(AspNetPager pager, string table)
        {
            // The AspNetPager and table name go to DAL_view unchanged, so paging state is read
            // from the pager there. The total for the pager comes from view_count, a separate
            // call.
            return DAL_view.view_list(pager, table);
        }

        /// <summary>
        /// 公告列表
        /// </summary>
        /// <returns></returns>
        public static List<model_view> view_list()
        {
            return DAL_view.view_list();
        }

        /// <summary>
        /// 公告信息删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int view_delete(string id)
        {
            // The id is a string here while view_get and view_edit take an int, so callers pass it
            // in whatever form DAL_view expects.
            return DAL_view.view_delete(id);
        }
        /// <summary>
        /// 公告信息获取
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static model_view view_get(int id)
        {
            return DAL_view.view_get(id);
        }
        /// <summary>
        /// 公告信息编辑
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public static int view_edit(model_view view)
        {
            return DAL_view.view_edit(view);
        }

        /// <summary>
        /// 取得二级栏目标题列表
        /// </summary>
        /// <returns></returns>
        public static List<model_view> view_getlist1(int code)
        {
            return DAL_view.view_getlist1(code);
        }
        /// <summary>
        /// 取得TAG列表1
        /// </summary>
        /// <returns></returns>
        public static List<model_view> view_tags1()
        {
            return DAL_view.view_tags1();
        }

        public static List<model_view> view_tags3(int typer)
        {
            return DAL_view.view_tags3(typer);
        }
        /// <summary>
        /// 获得公告搜索结果
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static List<model_view> view_like(string name)
        {
            return DAL_view.view_like(name);
        }

        /// <summary>
        /// 获得小于当前ID的记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DataTable view_min(int id, int cls1_code,int cls2_code)
        {
            // Works with view_max to give the neighbouring records of the current one, limited to
            // the same first- and second-level section codes.
            return DAL_view.view_min(id, cls1_code,cls2_code);
        }

        /// <summary>
        /// 获得大于当前ID的记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DataTable view_max(int id, int cls1_code,int cls2_code)
        {
            // Counterpart of view_min in the other direction, with the same section limits.
            return DAL_view.view_max(id, cls1_code,cls2_code);
        }

        public static List<model_view> class2(int cls2_code)
        {
            return DAL_view.class2(cls2_code);
        }

        /// <summary>
        /// 通过一级栏目ID取信息数量
        /// </summary>
        /// <param name="cls1_code"></param>
        /// <returns></returns>
        public static int view_count2(int cls1_code)
        {
            return DAL_view.view_count2(cls1_code);
        }

        /// <summary>
        /// 通过二级栏目ID取信息
        /// </summary>
        /// <param name="cls2_code"></param>
        /// <returns></returns>
        public static int view_count3(int cls2_code)
        {
            return DAL_view.view_count3(cls2_code);
        }
        /// <summary>
        /// 通过二开栏目取信息列表
        /// </summary>
        /// <param name="cls2_code"></param>
        /// <returns></returns>
        public static List<model_view> view_list2(int cls2_code)
        {
            return DAL_view.view_list2(cls2_code);
        }

        public static List<model_view> view_hot(int cls1_code)
        {
            return DAL_view.view_hot(cls1_code);
        }

        /// <summary>
        /// 获取路径名字
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int view_getname(string name)
        {
            // Maps a name to an int through DAL_view.
            return DAL_view.view_getname(name);
        }

        /// <summary>
        /// 点击数增加
        /// </summary>
        /// <param name="id"></param>
        public static void view_checker(int id)
        {
            // Adds to the hit count and returns nothing. Reading the count back needs a second
            // call to view_gethit.
            DAL_view.view_checker(id);
        }

        /// <summary>
        /// 点击数获取
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string view_gethit(int id)
        {
            // The hit count comes back as a string, so callers that compare or add must parse it.
            return DAL_view.view_gethit(id);
        }

        /// <summary>
        /// 点击排行榜
        /// </summary>
        /// <returns></returns>
        public static List<model_view> view_hitlist()
        {
            return DAL_view.view_hitlist();
        }
        /// <summary>
        /// 搜索列表
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static List<model_view> view_Search(AspNetPager pager, string name,string table)
        {
            // Search results are paged by the pager, but the total comes from view_SearchCount.
            // Both need the same name, or the pager count and rows will not match.
            return DAL_view.view_Search(pager, name,table);
        }

        /// <summary>
        /// 搜索数量
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int view_SearchCount(string name)
        {
            return DAL_view.view_SearchCount(name);
        }
        /// <summary>
        /// 点击排行
        /// </summary>
        /// <returns></returns>
        public static List<model_view> view_hitlist2(int cls1_code)
        {
            return DAL_view.view_hitlist2(cls1_code);
        }
        /// <summary>
        /// 生成相关RSS源
        /// </summary>
        public static List<model_view> view_rss(int cls1_code)
        {
            return DAL_view.view_rss(cls1_code);
        }

        /// <summary>
        /// 动态化按日录入文件
        /// </summary>
        /// <returns></returns>
        public static List<model_view> view_shtmlDate(string time)
        {
            // The time string goes to DAL_view unchanged, so its format is whatever DAL_view
            // expects.
            return DAL_view.view_shtmlDate(time);
        }
    }
}
