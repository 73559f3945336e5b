//加入引用
using Dravonex.com_Model;
using Dravonex.com_DAL;
using System.Collections.Generic;

namespace Dravonex.com_BLL
{
    /// <summary>
    /// Static pass-through to DAL_admin for administrator accounts. The models and the results of
    /// login and password changes go through unchanged.
    /// </summary>
    public class BLL_admin
    {
        /// <summary>
        /// 管理员录入
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public static int adminInsert(model_admin admin)
        {
            return DAL_admin.adminInsert(admin);
        }

        /// <summary>
        /// 录入补充管理员资料检测
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool checkAdmin(string value)
        {
            // Run before adminInsert. The check and the insert are separate calls, so a duplicate
            // can still be inserted between them.
            return DAL_admin.checkAdmin(value);               
        }
        /// <summary>
        /// 管理员登陆
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public static bool adminLogin(model_admin admin)
        {
            // Returns only true or false. Any login log entry is a separate call to
            // BLL_log.log_insert.
            return DAL_admin.adminLogin(admin);
        }
        /// <summary>
        /// 管理员列表
        /// </summary>
        /// <returns></returns>
        public static List<model_admin> adminList()
        {
            return DAL_admin.adminList();  
        }
        /// <summary>
        /// 管理员删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int adminDelete(int id)
        {
            return DAL_admin.adminDelete(id);           
        }

        /// <summary>
        /// 获取登陆时间
        /// </summary>
        /// <returns></returns>
        public static int adminGetTimeOrIP(model_admin admin)
        {
            // Despite its name it returns an int from DAL_admin, not a time or address.
            return DAL_admin.adminGetTimeOrIP(admin);
        }

        /// <summary>
        /// 管理员修改密码
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public static int adminEditPassword(model_admin admin)
        {
            return DAL_admin.adminEditPassword(admin);
        }

        /// <summary>
        /// 通过ID获得管理员姓名
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string admin_getName(int id)
        {
            return DAL_admin.admin_getName(id);
        }


        /// <summary>
        /// 取出管理员权限
        /// </summary>
        /// <returns></returns>
        public static int admin_getcomp(string name)
        {
            // Looked up by name, while admin_getName looks up by id, so callers holding only an id
            // need admin_getName first.
            return DAL_admin.admin_getcomp(name);
        }



    }
}
