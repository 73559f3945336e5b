/*
 * Maps admin accounts between model_admin objects and the database by passing named commands and
 * SqlParameter arrays to SqlParamsHelper, which does the database work. Write methods hand back
 * ExecuteCmd's integer unchanged. Existence checks turn a returned table into a bool by testing
 * for any row, and read methods copy columns into models. The class holds no state, so its static
 * methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Dravonex.com_Model;

using System.Data.SqlClient;
using Dravonex.com_DbHelper;

namespace Dravonex.com_DAL
{
    public class DAL_admin
    {
        /// <summary>
        /// Sends name, password, comp and compname only; id, time and ip are not part of the
        /// insert.
        /// </summary>
        public static int adminInsert(model_admin admin)
        {
            SqlParameter[] ps = new SqlParameter[4];
            ps[0] = new SqlParameter("@name", admin.name);
            ps[1] = new SqlParameter("@password", admin.password);
            ps[2] = new SqlParameter("@comp", admin.comp);
            ps[3] = new SqlParameter("@compname", admin.compname);
            return SqlParamsHelper.ExecuteCmd("admin_insert", ps);
        }

        /// <summary>
        /// Returns true when admin_check yields at least one row, so several matching rows still
        /// mean true; zero rows means false.
        /// </summary>
        public static bool checkAdmin(string value)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@name", value);
            DataTable dt = SqlParamsHelper.GetDataTable("admin_check", ps);
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// The password goes to admin_login exactly as held in the model, so any matching happens
        /// in that command; any returned row counts as a successful login.
        /// </summary>
        public static bool adminLogin(model_admin admin)
        {
            SqlParameter[] ps = new SqlParameter[2];
            ps[0] = new SqlParameter("@name", admin.name);
            ps[1] = new SqlParameter("@password", admin.password);
            DataTable dt = SqlParamsHelper.GetDataTable("admin_login", ps);
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// Every column is read through ToString, so a NULL id or comp becomes an empty string and
        /// Convert.ToInt32 throws FormatException, which aborts the whole list rather than skipping
        /// the row.
        /// </summary>
        public static List<model_admin> adminList()
        {
            List<model_admin> arraylist = new List<model_admin>();
            DataTable dt = SqlParamsHelper.GetDataSet("admin_list").Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                model_admin admin = new model_admin();
                admin.id = Convert.ToInt32(row["id"].ToString());
                admin.name = row["name"].ToString();
                admin.time = row["time"].ToString();
                admin.ip = row["ip"].ToString();
                admin.comp = Convert.ToInt32(row["comp"].ToString());
                admin.compname = row["compname"].ToString();
                arraylist.Add(admin);

            }
            return arraylist;
        }

        public static int adminDelete(int id)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@id", id);
            return SqlParamsHelper.ExecuteCmd("admin_delete", ps);
        }

        /// <summary>
        /// Writes time and ip for the account found by name; the int returned is whatever
        /// ExecuteCmd reports.
        /// </summary>
        public static int adminGetTimeOrIP(model_admin admin)
        {
            SqlParameter[] ps = new SqlParameter[3];
            ps[0] = new SqlParameter("@name", admin.name);
            ps[1] = new SqlParameter("@time", admin.time);
            ps[2] = new SqlParameter("@ip", admin.ip);
            return SqlParamsHelper.ExecuteCmd("admin_getTimeOrIP", ps);
        }

        public static int adminEditPassword(model_admin admin)
        {
            SqlParameter[] ps = new SqlParameter[2];
            ps[0] = new SqlParameter("@name", admin.name);
            ps[1] = new SqlParameter("@password", admin.password);
            return SqlParamsHelper.ExecuteCmd("admin_editpassword", ps);
        }

        /// <summary>
        /// Returns an empty string when no row matches, which a caller cannot tell apart from a
        /// stored empty name.
        /// </summary>
        public static string admin_getName(int id)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@id", id);
            DataTable dt = SqlParamsHelper.GetDataTable("admin_get", ps);
            string name = "";
            if (dt.Rows.Count > 0)
            {
                name = dt.Rows[0]["name"].ToString();
            }
            return name;
        }

        /// <summary>
        /// Falls back to 0 when no row matches, so a missing account and a stored comp of 0 give
        /// the same result.
        /// </summary>
        public static int admin_getcomp(string name)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@name", name);
            DataTable dt = SqlParamsHelper.GetDataTable("admin_getcomp", ps);
            int comp = 0;
            if (dt.Rows.Count > 0)
            {
                comp = Convert.ToInt32(dt.Rows[0]["comp"].ToString());
            }
            return comp;

        }
    }
}
