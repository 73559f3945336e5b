/*
 * Moves news articles between model_news objects and the database through named SqlParamsHelper
 * commands. Reads come in three shapes: a paged list driven by AspNetPager, unpaged lists, and
 * single-article lookups that fill a fresh model from the returned table. Most list methods repeat
 * the same column-to-field mapping, so a renamed column has to be matched in each of them. Write
 * methods return ExecuteCmd's int unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Dravonex.com_DbHelper;
using Dravonex.com_Model;
using System.Data.SqlClient;
using Wuqi.Webdiyer;

namespace Dravonex.com_DAL
{
    public class DAL_news
    {
        /// <summary>
        /// Sends all six fields, including time, which the caller must set in the model; id is not
        /// sent.
        /// </summary>
        public static int news_insert(model_news news)
        {
            SqlParameter[] ps = new SqlParameter[6];

            ps[0] = new SqlParameter("@name", news.name);
            ps[1] = new SqlParameter("@content", news.content);
            ps[2] = new SqlParameter("@source", news.source);
            ps[3] = new SqlParameter("@time", news.time);
            ps[4] = new SqlParameter("@type", news.type);
            ps[5] = new SqlParameter("@related", news.related);
            return SqlParamsHelper.ExecuteCmd("news_insert", ps);
        }

        /// <summary>
        /// The table name comes from the caller and goes to Pager along with the news_list command.
        /// The same mapping then serves whatever table is named, provided it returns the seven
        /// columns read below; a NULL id or type throws FormatException.
        /// </summary>
        public static List<model_news> news_list(AspNetPager para, string table)
        {
            List<model_news> arraylist = new List<model_news>();
            DataTable dt = SqlParamsHelper.Pager(para, "news_list", table).Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                model_news news = new model_news();
                news.name = row["name"].ToString();
                news.source = row["source"].ToString();
                news.content = row["content"].ToString();
                news.time = row["time"].ToString();
                news.id = Convert.ToInt32(row["id"].ToString());
                news.type = Convert.ToInt32(row["type"].ToString());
                news.related = row["related"].ToString();

                arraylist.Add(news);

            }
            return arraylist;
        }



        /// <summary>
        /// Unpaged overload: runs news_list with no parameters and maps every row of the first
        /// table, so its size grows with the whole result.
        /// </summary>
        public static List<model_news> news_list()
        {
            List<model_news> arraylist = new List<model_news>();
            DataTable dt = SqlParamsHelper.GetDataSet("news_list").Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                model_news news = new model_news();
                news.name = row["name"].ToString();
                news.source = row["source"].ToString();
                news.content = row["content"].ToString();
                news.time = row["time"].ToString();
                news.id = Convert.ToInt32(row["id"].ToString());
                news.type = Convert.ToInt32(row["type"].ToString());
                news.related = row["related"].ToString();
                arraylist.Add(news);

            }
            return arraylist;
        }

        /// <summary>
        /// Returns ExecuteScalar's int for news_count; no filter is sent.
        /// </summary>
        public static int news_count()
        {
            return SqlParamsHelper.ExecuteScalar("news_count");
        }

        /// <summary>
        /// Sends only the id and returns ExecuteCmd's int.
        /// </summary>
        public static int news_delete(int id)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@id", id);
            return SqlParamsHelper.ExecuteCmd("news_delete", ps);

        }

        /// <summary>
        /// Each pass of the loop overwrites id, name, source, content, time and type, so with
        /// several rows the last row's values for those fields remain. With no rows the model comes
        /// back as freshly constructed rather than null.
        /// </summary>
        public static model_news news_get(int id)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@id", id);
            DataTable dt = SqlParamsHelper.GetDataTable("news_get", ps);
            model_news news = new model_news();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                news.id = Convert.ToInt32(dt.Rows[i]["id"].ToString());
                news.name = dt.Rows[i]["name"].ToString();
                news.source = dt.Rows[i]["source"].ToString();
                news.content = dt.Rows[i]["content"].ToString();
                news.time = dt.Rows[i]["time"].ToString();
                news.type = Convert.ToInt32(dt.Rows[i]["type"].ToString());
                news.related = dt.Rows[0]["related"].ToString();
            }
            return news;
        }

        /// <summary>
        /// time is not among the parameters, so this call cannot change it; the model's id selects
        /// the row and the other five values go with it.
        /// </summary>
        public static int news_update(model_news news)
        {
            SqlParameter[] ps = new SqlParameter[6];
            ps[0] = new SqlParameter("@name", news.name);
            ps[1] = new SqlParameter("@content", news.content);
            ps[2] = new SqlParameter("@source", news.source);
            ps[3] = new SqlParameter("@type", news.type);
            ps[4] = new SqlParameter("@id", news.id);
            ps[5] = new SqlParameter("@related", news.related);
            return SqlParamsHelper.ExecuteCmd("news_update", ps);

        }

        /// <summary>
        /// Sends type to news_getlist1 and applies the same mapping as news_list. An empty table
        /// gives an empty list.
        /// </summary>
        public static List<model_news> news_getlist1(int type)
        {
            List<model_news> lis = new List<model_news>();
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@type", type);
            DataTable dt = SqlParamsHelper.GetDataSet("news_getlist1", ps).Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                model_news news = new model_news();
                news.id = Convert.ToInt32(row["id"].ToString());
                news.name = row["name"].ToString();
                news.source = row["source"].ToString();
                news.time = row["time"].ToString();
                news.content = row["content"].ToString();
                news.type = Convert.ToInt32(row["type"].ToString());
                news.related = row["related"].ToString();

                lis.Add(news);
            }
            return lis;
        }

        /// <summary>
        /// No parameters are sent; every row of news_getlist2's first table is mapped the same way
        /// as the other lists.
        /// </summary>
        public static List<model_news> news_getlist2()
        {
            List<model_news> lis = new List<model_news>();

            DataTable dt = SqlParamsHelper.GetDataSet("news_getlist2").Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                model_news news = new model_news();
                news.id = Convert.ToInt32(row["id"].ToString());
                news.name = row["name"].ToString();
                news.source = row["source"].ToString();
                news.time = row["time"].ToString();
                news.content = row["content"].ToString();
                news.type = Convert.ToInt32(row["type"].ToString());
                news.related = row["related"].ToString();

                lis.Add(news);
            }
            return lis;
        }

        /// <summary>
        /// Runs the same parameterless news_list command with the same mapping as the unpaged
        /// news_list overload, so both return the same rows.
        /// </summary>
        public static List<model_news> news_getlist3()
        {
            List<model_news> arraylist = new List<model_news>();
            DataTable dt = SqlParamsHelper.GetDataSet("news_list").Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                model_news news = new model_news();
                news.name = row["name"].ToString();
                news.source = row["source"].ToString();
                news.content = row["content"].ToString();
                news.time = row["time"].ToString();
                news.id = Convert.ToInt32(row["id"].ToString());
                news.type = Convert.ToInt32(row["type"].ToString());
                news.related = row["related"].ToString();
                arraylist.Add(news);

            }
            return arraylist;
        }



        /// <summary>
        /// The search text goes to news_like exactly as given, so any wildcard or partial matching
        /// depends on that command, not on this method.
        /// </summary>
        public static List<model_news> news_like(string name)
        {
            List<model_news> arraylist = new List<model_news>();
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@name", name);
            DataTable dt = SqlParamsHelper.GetDataSet("news_like", ps).Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                model_news news = new model_news();
                news.name = row["name"].ToString();
                news.source = row["source"].ToString();
                news.content = row["content"].ToString();
                news.time = row["time"].ToString();
                news.id = Convert.ToInt32(row["id"].ToString());
                news.type = Convert.ToInt32(row["type"].ToString());
                news.related = row["related"].ToString();

                arraylist.Add(news);

            }
            return arraylist;
        }




        /// <summary>
        /// Reads row 0 on every pass of the loop, so the result is the first returned row's id and
        /// name whatever the row count. source, content, time, type and related are never set, and
        /// with no match the model comes back as freshly constructed.
        /// </summary>
        public static model_news news_get2(string name)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@name", name);
            DataTable dt = SqlParamsHelper.GetDataTable("news_get2", ps);
            model_news news = new model_news();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                news.id = Convert.ToInt32(dt.Rows[0]["id"].ToString());
                news.name = dt.Rows[0]["name"].ToString();

            }
            return news;
        }
    }
}
