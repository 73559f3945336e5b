/*
 * Reads and writes second-level category rows, each tied to a parent through cls1_code, using
 * named SqlParamsHelper commands. The single-row getters share one pattern: build the parameters,
 * take a DataTable, and fill a fresh model_cls2 from row 0 only if a row came back, otherwise
 * return it unfilled. List methods walk every row of the first table in the returned DataSet.
 * Write methods return ExecuteCmd's int as is.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Dravonex.com_DbHelper;
using Dravonex.com_Model;
using System.Data.SqlClient;

namespace Dravonex.com_DAL
{
    public class DAL_cls2
    {
        /// <summary>
        /// Gives callers the raw DataSet from cls2_dataset, with "cls2" passed through as the
        /// helper's second argument.
        /// </summary>
        public static DataSet cls2DataSet()
        {
            return SqlParamsHelper.GetDataSet("cls2_dataset", "cls2");
        }

        public static int cls2Insert(model_cls2 cls2)
        {
            SqlParameter[] ps = new SqlParameter[3];
            ps[0] = new SqlParameter("@cls_name", cls2.cls_name);
            ps[1] = new SqlParameter("@sort", cls2.sort);
            ps[2] = new SqlParameter("@cls1_code", cls2.cls1_code);
            return SqlParamsHelper.ExecuteCmd("cls2_insert", ps);
        }

        public static int cls2Delete(int id)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@id", id);
            return SqlParamsHelper.ExecuteCmd("cls2_delete", ps);
        }

        /// <summary>
        /// With no match the model comes back unfilled rather than null, so a miss shows only as a
        /// freshly constructed model_cls2. sort and cls1_code go straight through
        /// Convert.ToInt32(object), so a NULL there throws InvalidCastException, while id goes
        /// through ToString and would throw FormatException instead.
        /// </summary>
        public static model_cls2 cls2_get(int id)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@id", id);
            DataTable dt = SqlParamsHelper.GetDataTable("cls2_get", ps);
            model_cls2 cls2 = new model_cls2();
            if (dt.Rows.Count > 0)
            {
                cls2.cls_name = dt.Rows[0]["cls_name"].ToString();
                cls2.sort = Convert.ToInt32(dt.Rows[0]["sort"]);
                cls2.cls1_code = Convert.ToInt32(dt.Rows[0]["cls1_code"]);
                cls2.id = Convert.ToInt32(dt.Rows[0]["id"].ToString());
            }
            return cls2;
        }



        /// <summary>
        /// Same mapping as cls2_get, but the lookup sends both id and cls1_code, and only the first
        /// returned row is used.
        /// </summary>
        public static model_cls2 cls2_get2(int id, int cls1_code)
        {
            SqlParameter[] ps = new SqlParameter[2];
            ps[0] = new SqlParameter("@id", id);
            ps[1] = new SqlParameter("@cls1_code", cls1_code);
            DataTable dt = SqlParamsHelper.GetDataTable("cls2_get2", ps);
            model_cls2 cls2 = new model_cls2();
            if (dt.Rows.Count > 0)
            {
                cls2.cls_name = dt.Rows[0]["cls_name"].ToString();
                cls2.sort = Convert.ToInt32(dt.Rows[0]["sort"]);
                cls2.cls1_code = Convert.ToInt32(dt.Rows[0]["cls1_code"]);
                cls2.id = Convert.ToInt32(dt.Rows[0]["id"].ToString());
            }
            return cls2;
        }




        /// <summary>
        /// Looks up by parent code alone; if several rows share that code only row 0 is kept, and
        /// which row that is depends on the order cls2_get3 returns them in.
        /// </summary>
        public static model_cls2 cls2_get3(int cls1_code)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@cls1_code", cls1_code);
            DataTable dt = SqlParamsHelper.GetDataTable("cls2_get3", ps);
            model_cls2 cls2 = new model_cls2();
            if (dt.Rows.Count > 0)
            {
                cls2.cls_name = dt.Rows[0]["cls_name"].ToString();
                cls2.sort = Convert.ToInt32(dt.Rows[0]["sort"]);
                cls2.cls1_code = Convert.ToInt32(dt.Rows[0]["cls1_code"]);
                cls2.id = Convert.ToInt32(dt.Rows[0]["id"].ToString());
            }
            return cls2;
        }

        /// <summary>
        /// The model must carry its id as well as name, sort and parent code, since all four go to
        /// cls2_edit together.
        /// </summary>
        public static int cls2Edit(model_cls2 cls2)
        {
            SqlParameter[] ps = new SqlParameter[4];
            ps[0] = new SqlParameter("@id", cls2.id);
            ps[1] = new SqlParameter("@cls_name", cls2.cls_name);
            ps[2] = new SqlParameter("@sort", cls2.sort);
            ps[3] = new SqlParameter("@cls1_code", cls2.cls1_code);
            return SqlParamsHelper.ExecuteCmd("cls2_edit", ps);
        }



        /// <summary>
        /// cls1_code arrives as a string and is sent as one, so SqlParameter infers a string type
        /// for it, unlike class1, which sends an int. Rows are still read back with cls1_code
        /// converted to int.
        /// </summary>
        public static List<model_cls2> cls2_list(string cls1_code)
        {
            List<model_cls2> arraylist = new List<model_cls2>();
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@cls1_code", cls1_code);
            DataTable dt = SqlParamsHelper.GetDataSet("cls2_list", ps).Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                model_cls2 cls2 = new model_cls2();
                cls2.id = Convert.ToInt32(row["id"].ToString());
                cls2.cls_name = row["cls_name"].ToString();
                cls2.sort = Convert.ToInt32(row["sort"].ToString());
                cls2.cls1_code = Convert.ToInt32(row["cls1_code"].ToString());
                arraylist.Add(cls2);
            }
            return arraylist;
        }
        /// <summary>
        /// Runs the same cls2_list command as the method above but returns the DataTable itself,
        /// for callers that bind or read columns directly instead of using models.
        /// </summary>
        public static DataTable cls2_table(string cls1_code)
        {
            SqlParameter[] ps = new SqlParameter[1];
            ps[0] = new SqlParameter("@cls1_code", cls1_code);
            return SqlParamsHelper.GetDataTable("cls2_list", ps);
        }

        /// <summary>
        /// Same row-to-model mapping as cls2_list, but through the class1 command with an integer
        /// parent code.
        /// </summary>
        public static List<model_cls2> class1(int cls1_code)
        {
            SqlParameter[] ps = new SqlParameter[1];
            List<model_cls2> itemlist = new List<model_cls2>();
            ps[0] = new SqlParameter("@cls1_code", cls1_code);
            DataTable dt = SqlParamsHelper.GetDataSet("class1", ps).Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                model_cls2 item = new model_cls2();
                item.cls_name = row["cls_name"].ToString();
                item.id = Convert.ToInt32(row["id"].ToString());
                item.sort = Convert.ToInt32(row["sort"].ToString());
                item.cls1_code = Convert.ToInt32(row["cls1_code"].ToString());
                itemlist.Add(item);
            }
            return itemlist;

        }
    }
}
