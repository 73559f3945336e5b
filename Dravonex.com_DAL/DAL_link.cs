/*
 * Stores and fetches link records (name, URL, image, type, pass value, time) through named
 * SqlParamsHelper commands. The list methods send pass, optionally with type, and map each row
 * into a model_link. link_get fills only the editable fields. link_edit and link_check act on an
 * existing row located by id and return the helper's int unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Dravonex.com_Model;
using System.Data.SqlClient;
using Dravonex.com_DbHelper;

namespace Dravonex.com_DAL
{
    public class DAL_link
    {
        /// <summary>
        /// All six fields are sent, including pass and time, so the caller sets the initial pass
        /// value and supplies time already formatted in the model.
        /// </summary>
        public static int link_insert(model_link link)
        {
            SqlParameter[] ps = new SqlParameter[6];
            ps[0] = new SqlParameter("@linkname", link.linkname);
            ps[1] = new SqlParameter("@linkurl", link.linkurl);
            ps[2] = new SqlParameter("@linkimg", link.linkimg);
            ps[3] = new SqlParameter("@type", link.type);
            ps[4] = new SqlParameter("@pass", link.pass);
            ps[5] = new SqlParameter("@time", link.time);
            return SqlParamsHelper.ExecuteCmd("link_insert", ps);
        }

        /// <summary>
        /// pass is the only parameter sent to link_list. An empty result yields an empty list, not
        /// null, while a NULL in id, type or pass throws during conversion.
        /// </summary>
        public static List<model_link> link_list(int pass)
        {
            List<model_link> arraylist = new List<model_link>();
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@pass", pass);
            DataTable dt = SqlParamsHelper.GetDataSet("link_list", ps).Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                model_link link = new model_link();
                link.id = Convert.ToInt32(row["id"].ToString());
                link.linkname = row["linkname"].ToString();
                link.linkurl = row["linkurl"].ToString();
                link.linkimg = row["linkimg"].ToString();
                link.time = row["time"].ToString();
                link.type = Convert.ToInt32(row["type"].ToString());
                link.pass = Convert.ToInt32(row["pass"].ToString());
                arraylist.Add(link);
            }
            return arraylist;
        }

        public static int link_delete(int id)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@id", id);
            return SqlParamsHelper.ExecuteCmd("link_delete", ps);

        }

        /// <summary>
        /// pass and time are not among the parameters, so this call cannot change them; the model's
        /// id selects the row.
        /// </summary>
        public static int link_edit(model_link link)
        {
            SqlParameter[] ps = new SqlParameter[5];
            ps[0] = new SqlParameter("@linkname", link.linkname);
            ps[1] = new SqlParameter("@linkurl", link.linkurl);
            ps[2] = new SqlParameter("@linkimg", link.linkimg);
            ps[3] = new SqlParameter("@type", link.type);
            ps[4] = new SqlParameter("@id", link.id);
            return SqlParamsHelper.ExecuteCmd("link_edit", ps);
        }



        /// <summary>
        /// Fills only linkname, linkurl, linkimg and type. id, time and pass stay as a new
        /// model_link holds them even on a match, so a caller that edits this model must set id
        /// itself before calling link_edit.
        /// </summary>
        public static model_link link_get(int id)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@id", id);
            DataTable dt = SqlParamsHelper.GetDataTable("link_get", ps);
            model_link link = new model_link();
            if (dt.Rows.Count > 0)
            {
                link.linkname = dt.Rows[0]["linkname"].ToString();
                link.linkurl = dt.Rows[0]["linkurl"].ToString();
                link.linkimg = dt.Rows[0]["linkimg"].ToString();
                link.type = Convert.ToInt32(dt.Rows[0]["type"].ToString());
            }
            return link;
        }

        /// <summary>
        /// Same mapping as link_list, with both pass and type sent to link_list2.
        /// </summary>
        public static List<model_link> link_list2(int pass, int type)
        {
            List<model_link> arraylist = new List<model_link>();
            SqlParameter[] ps = new SqlParameter[2];
            ps[0] = new SqlParameter("@pass", pass);
            ps[1] = new SqlParameter("@type", type);
            DataTable dt = SqlParamsHelper.GetDataSet("link_list2", ps).Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                model_link link = new model_link();
                link.id = Convert.ToInt32(row["id"].ToString());
                link.linkname = row["linkname"].ToString();
                link.linkurl = row["linkurl"].ToString();
                link.linkimg = row["linkimg"].ToString();
                link.time = row["time"].ToString();
                link.type = Convert.ToInt32(row["type"].ToString());
                link.pass = Convert.ToInt32(row["pass"].ToString());
                arraylist.Add(link);
            }
            return arraylist;
        }

        /// <summary>
        /// Only the id is sent; whatever link_check does to that row, the caller receives
        /// ExecuteCmd's int.
        /// </summary>
        public static int link_check(int id)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@id", id);
            return SqlParamsHelper.ExecuteCmd("link_check", ps);
        }
    }
}
