/*
 * Reads and writes top-level category rows through SqlParamsHelper, with no state kept between
 * calls. Each method packs its arguments into SqlParameter objects, runs one named command, and
 * then either returns the helper's integer result or copies the id, cls_name and sort columns into
 * model_cls1 objects. cls1DelCheck runs a separate query from cls1Delete, so a caller that wants
 * the check must call it before deleting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Dravonex.com_Model;
using Dravonex.com_DbHelper;

namespace Dravonex.com_DAL
{
    public class DAL_cls1
    {
        //总类添加
        public static int cls1Insert(model_cls1 cls)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@cls_name",cls.cls_name),
					new SqlParameter("@sort",cls.sort)
			};
            return SqlParamsHelper.ExecuteCmd("cls1_insert", parameters);
        }

        //总类列表
        public static DataSet cls1DataSet()
        {
             return SqlParamsHelper.GetDataSet("cls1_dataset", "cls1");
        }

        //获取实例
        public static model_cls1 cls1_get(int id)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@id",id)
			};
            DataTable dt = SqlParamsHelper.GetDataTable("cls1_get", parameters);
            model_cls1 cls = new model_cls1();
            // When no row matches, the model is returned with its default field values rather than
            // null, so a null check cannot detect a missing id.
            if (dt.Rows.Count > 0)
            {
                cls.cls_name = dt.Rows[0]["cls_name"].ToString();
                // sort and id go through ToString and then Convert.ToInt32; a NULL column gives an
                // empty string, which makes Convert.ToInt32 throw FormatException.
                cls.sort = Convert.ToInt32(dt.Rows[0]["sort"].ToString());
                cls.id = Convert.ToInt32(dt.Rows[0]["id"].ToString());
            }
            return cls;
        }

        //总类编辑
        public static int cls1Edit(model_cls1 cls)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@id",cls.id),
					new SqlParameter("@cls_name",cls.cls_name),
                    new SqlParameter("@sort",cls.sort)
			};
            return SqlParamsHelper.ExecuteCmd("cls1_edit", parameters);
        }

        //检查删除
        public static Boolean cls1DelCheck(int id)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@id",id)
			};
            DataTable dt = SqlParamsHelper.GetDataTable("cls1_delcheck", parameters);
            // Returns true if the command yields any row at all, and false on an empty result.
            if (dt.Rows.Count > 0) { return true; }
            else { return false; }
        }

        //总类删除
        public static int cls1Delete(int id)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@id",id)
			};
            return SqlParamsHelper.ExecuteCmd("cls1_delete", parameters);
        }

        //总类列表
        public static List<model_cls1> cls1_list()
        {
            List<model_cls1> cls1 = new List<model_cls1>();
            // Runs the same command name as cls1DataSet, but through the one-argument GetDataSet
            // overload, and reads only its first table.
            DataTable dt = SqlParamsHelper.GetDataSet("cls1_dataset").Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_cls1 cls = new model_cls1();
                cls.id = Convert.ToInt32(dr["id"].ToString());
                cls.cls_name = dr["cls_name"].ToString();
                cls.sort = Convert.ToInt32(dr["sort"].ToString());
                cls1.Add(cls);
            }
            return cls1;
        }
    }
}
