/*
 * Records log entries (name, time, IP), reads them back one page at a time through an AspNetPager,
 * and counts or clears entries, all via SqlParamsHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Dravonex.com_Model;
using System.Data.SqlClient;
using Dravonex.com_DbHelper;

using Wuqi.Webdiyer;

namespace Dravonex.com_DAL
{
    public class DAL_log
    {
        public static int log_insert(model_log log)
        {
            SqlParameter[] ps = new SqlParameter[3];
            ps[0] = new SqlParameter("@logName", log.logName);
            ps[1] = new SqlParameter("@logTime", log.logTime);
            ps[2] = new SqlParameter("@logIP", log.logIP);

            return SqlParamsHelper.ExecuteCmd("log_insert", ps);
        }

        /// <summary>
        /// The pager is handed to Pager together with the log_list command and the "log" argument.
        /// Each row of the first table becomes a model_log, and a NULL id throws during conversion.
        /// </summary>
        public static List<model_log> log_list(AspNetPager pager)
        {
            List<model_log> arraylist = new List<model_log>();
            DataTable dt = SqlParamsHelper.Pager(pager, "log_list", "log").Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                model_log log = new model_log();
                log.id = Convert.ToInt32(row["id"].ToString());
                log.logName = row["logName"].ToString();
                log.logTime = row["logTime"].ToString();
                log.logIP = row["logIP"].ToString();
                arraylist.Add(log);
            }
            return arraylist;
        }

        /// <summary>
        /// No parameters are sent, so the count covers whatever log_count selects overall.
        /// </summary>
        public static int log_count()
        {
            return SqlParamsHelper.ExecuteScalar("log_count");
        }
        /// <summary>
        /// An empty parameter array is passed, so no id or filter reaches log_delete, and this call
        /// cannot target a single entry.
        /// </summary>
        public static int log_delete()
        {
            return SqlParamsHelper.ExecuteCmd("log_delete", new SqlParameter[0]);

        }
    }
}
