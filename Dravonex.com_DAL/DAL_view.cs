/*
 * Maps article records between model_view objects and named commands run through SqlParamsHelper,
 * with no state shared between calls. Writes pack model fields into SqlParameter arrays and return
 * the helper's integer result. Reads turn each DataRow into a model_view, but each method fills
 * only the columns it lists, so every other field keeps the model's default. Paged reads hand an
 * AspNetPager and a table name to SqlParamsHelper.Pager and read the first table of the result.
 * Count methods such as view_count2 and view_SearchCount take the same filter as their list
 * counterparts.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Dravonex.com_DbHelper;
using Dravonex.com_Model;
using Wuqi.Webdiyer;

namespace Dravonex.com_DAL
{
    public class DAL_view
    {
        //添加文章
        public static int view_insert(model_view view)
        {
            // Parameters are matched by name, so their order here does not matter; id is not sent,
            // and checker is not among the fields written.
            SqlParameter[] parameters ={ 
                    new SqlParameter("@name",view.name),
					new SqlParameter("@author",view.author),
                    new SqlParameter("@related",view.related),
                    new SqlParameter("@source",view.source),
                    new SqlParameter("@time",view.time),
                    new SqlParameter("@typer",view.typer),
                    new SqlParameter("@content",view.content),
					new SqlParameter("@cls1_code",view.cls1_code),
					new SqlParameter("@cls2_code",view.cls2_code),
                    new SqlParameter("@her",view.her)
			};
            return SqlParamsHelper.ExecuteCmd("view_insert", parameters);
        }

        //检查标题
        public static Boolean view_checkName(String name)
        {
            SqlParameter[] parameters ={ 
			        new SqlParameter("@name",name)
		    };
            DataTable dt = SqlParamsHelper.GetDataTable("view_checkname",parameters);
            // Returns true when the command yields any row for the given name, and false when it
            // yields none.
            if (dt.Rows.Count > 0) { return true; }
            else { return false; }
        }

        //查看记录数
        public static int view_count()
        {
            // Returns the helper's scalar result as an int; the command gets no filter parameters.
            return SqlParamsHelper.ExecuteScalar("view_count");
        }
        
        //带分页的查询列表
        public static List<model_view> view_list(AspNetPager pager,string table)
        {
            List<model_view> list = new List<model_view>();
            // The pager and table name go straight to SqlParamsHelper.Pager with the command
            // view_pager, and only the first table of the returned DataSet is read.
            DataTable dt = SqlParamsHelper.Pager(pager, "view_pager", table).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                // The integer columns (id, typer, cls1_code, cls2_code) go through ToString and
                // Convert.ToInt32, so a NULL in any of them yields an empty string and throws
                // FormatException; checker and her are not mapped here.
                view.id = Convert.ToInt32(dr["id"].ToString());
                view.name = dr["name"].ToString();
                view.related = dr["related"].ToString();
                view.source = dr["source"].ToString();
                // time is kept as the column's ToString text; if the column holds a DateTime, that
                // text is formatted with the current culture.
                view.time = dr["time"].ToString();
                view.content = dr["content"].ToString();
                view.author = dr["author"].ToString();
                view.typer = Convert.ToInt32(dr["typer"].ToString());
                view.cls1_code = Convert.ToInt32(dr["cls1_code"].ToString());
                view.cls2_code = Convert.ToInt32(dr["cls2_code"].ToString());
                list.Add(view);
            }
            return list;
        }

        //查询记录列表
        public static List<model_view> view_list()
        {
            List<model_view> list = new List<model_view>();
            // Uses the same mapping as the paged overload but over the whole result of view_list,
            // with no pager; checker and her stay unset.
            DataTable dt = SqlParamsHelper.GetDataSet("view_list").Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                view.id = Convert.ToInt32(dr["id"].ToString());
                view.name = dr["name"].ToString();
                view.related = dr["related"].ToString();
                view.source = dr["source"].ToString();
                view.time = dr["time"].ToString();
                view.content = dr["content"].ToString();
                view.author = dr["author"].ToString();
                view.typer = Convert.ToInt32(dr["typer"].ToString());
                view.cls1_code = Convert.ToInt32(dr["cls1_code"].ToString());
                view.cls2_code = Convert.ToInt32(dr["cls2_code"].ToString());
                list.Add(view);
            }
            return list;
        }

        //删除文章
        public static int view_delete(String id)
        {
            // The id arrives as a String and is passed as-is, so the SqlParameter's type is
            // inferred from a string value rather than an int.
            SqlParameter[] parameters ={ 
					new SqlParameter("@id",id)			
			};
            return SqlParamsHelper.ExecuteCmd("view_delete", parameters);
        }

        //查询实例
        public static model_view view_get(int id)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@id",id)
			};
            DataTable dt = SqlParamsHelper.GetDataTable("view_get", parameters);
            model_view view = new model_view();
            // With no matching row, an empty model_view is returned rather than null.
            if (dt.Rows.Count > 0)
            {
                view.id = Convert.ToInt32(dt.Rows[0]["id"].ToString());
                view.name = dt.Rows[0]["name"].ToString();
                view.related = dt.Rows[0]["related"].ToString();
                view.source = dt.Rows[0]["source"].ToString();
                view.time = dt.Rows[0]["time"].ToString();
                view.content = dt.Rows[0]["content"].ToString();
                view.author = dt.Rows[0]["author"].ToString();
                view.typer = Convert.ToInt32(dt.Rows[0]["typer"].ToString());
                view.cls1_code = Convert.ToInt32(dt.Rows[0]["cls1_code"].ToString());
                view.cls2_code = Convert.ToInt32(dt.Rows[0]["cls2_code"].ToString());
                // Unlike most list methods, her is copied here; checker is not, and view_gethit
                // reads it separately through the same command.
                view.her = dt.Rows[0]["her"].ToString();
            }

            return view;
        }

        //编辑文章
        public static int view_edit(model_view view)
        {
            // Sends the same fields as view_insert plus @id, except @time, which this command is
            // not given.
            SqlParameter[] parameters ={ 
                    new SqlParameter("@name",view.name),
					new SqlParameter("@author",view.author),
                    new SqlParameter("@related",view.related),
                    new SqlParameter("@source",view.source),
                    new SqlParameter("@content",view.content),
                    new SqlParameter("@typer",view.typer),
					new SqlParameter("@cls1_code",view.cls1_code),
					new SqlParameter("@cls2_code",view.cls2_code),
					new SqlParameter("@id",view.id),
                    new SqlParameter("@her",view.her)
			};
            return SqlParamsHelper.ExecuteCmd("view_edit", parameters);
        }

        //首页最新列表
        public static List<model_view> view_getlist1(int code)
        {
            List<model_view> list = new List<model_view>();
            SqlParameter[] parameters ={ 
					new SqlParameter("@code",code)
			};
            // Filters by the integer code argument and fills only id, name and time; the other
            // model fields keep their defaults.
            DataTable dt = SqlParamsHelper.GetDataSet("view_getlist1",parameters).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                view.id = Convert.ToInt32(dr["id"].ToString());
                view.name = dr["name"].ToString();
                view.time = dr["time"].ToString();
                list.Add(view);
            }
            return list;
        }

        //最新文章
        public static List<model_view> view_tags1()
        {
            List<model_view> list = new List<model_view>();
            // Takes no parameters; as in view_getlist1, only id, name and time are mapped from
            // each row.
            DataTable dt = SqlParamsHelper.GetDataSet("view_tags1").Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                view.id = Convert.ToInt32(dr["id"].ToString());
                view.name = dr["name"].ToString();
                view.time = dr["time"].ToString();
                list.Add(view);
            }
            return list;
        }

        /// <summary>
        /// Uses the same light mapping as view_tags1, filtered by the typer value.
        /// </summary>
        public static List<model_view> view_tags3(int typer)
        {
            List<model_view> list = new List<model_view>();
            SqlParameter[] parameters ={ 
					new SqlParameter("@typer",typer)
			};
            DataTable dt = SqlParamsHelper.GetDataSet("view_tags3", parameters).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                view.id = Convert.ToInt32(dr["id"].ToString());
                view.name = dr["name"].ToString();
                view.time = dr["time"].ToString();
                list.Add(view);
            }
            return list;
        }

        //模糊搜索
        public static List<model_view> view_like(String name)
        {
            List<model_view> list = new List<model_view>();
            SqlParameter[] parameters ={ 
					new SqlParameter("@name",name)
			};
            // The name is passed unchanged, so any partial matching is left to the view_like
            // command; results carry only id, name and time.
            DataTable dt = SqlParamsHelper.GetDataSet("view_like", parameters).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                view.id = Convert.ToInt32(dr["id"].ToString());
                view.name = dr["name"].ToString();
                view.time = dr["time"].ToString();
                list.Add(view);
            }
            return list;
        }

        public static DataTable view_min(int id, int cls1_code, int cls2_code)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@id",id),
					new SqlParameter("@cls1_code",cls1_code),
					new SqlParameter("@cls2_code",cls2_code)
			};
            // Returns the command's DataTable unmapped, so callers read its columns by name; the
            // current id and both category codes are sent together.
            return SqlParamsHelper.GetDataTable("view_min", parameters);
        }

        public static DataTable view_max(int id, int cls1_code, int cls2_code)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@id",id),
					new SqlParameter("@cls1_code",cls1_code),
					new SqlParameter("@cls2_code",cls2_code)
			};
            // Takes the same three parameters as view_min and likewise returns the raw DataTable.
            return SqlParamsHelper.GetDataTable("view_max", parameters);
        }

        //类别2搜索
        public static List<model_view> class2(int cls2_code)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@cls2_code",cls2_code)					
			};
            List<model_view> list = new List<model_view>();
            // Lists the records for one cls2_code value, mapping only id, name and time.
            DataTable dt = SqlParamsHelper.GetDataSet("class2",parameters).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                view.id = Convert.ToInt32(dr["id"].ToString());
                view.name = dr["name"].ToString();
                view.time = dr["time"].ToString();
                list.Add(view);
            }
            return list;
        }

        //获取分类记录
        public static int view_count2(int cls1_code)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@cls1_code",cls1_code)					
			};
            // Counts by cls1_code; view_count3 does the same for cls2_code.
            return SqlParamsHelper.ExecuteScalar("view_count2", parameters);
        }

        //获取分类数
        public static int view_count3(int cls2_code)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@cls2_code",cls2_code)					
			};
            return SqlParamsHelper.ExecuteScalar("view_count3", parameters);
        }

        //分类记录列表
        public static List<model_view> view_list2(int cls2_code)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@cls2_code",cls2_code)					
			};
            List<model_view> list = new List<model_view>();
            // This is the fullest mapping in the class, because it also reads checker and her. If
            // the command does not return both columns, the DataRow indexer throws.
            DataTable dt = SqlParamsHelper.GetDataSet("view_list2", parameters).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                view.id = Convert.ToInt32(dr["id"].ToString());
                view.name = dr["name"].ToString();
                view.related = dr["related"].ToString();
                view.source = dr["source"].ToString();
                view.time = dr["time"].ToString();
                view.content = dr["content"].ToString();
                view.author = dr["author"].ToString();
                view.typer = Convert.ToInt32(dr["typer"].ToString());
                view.cls1_code = Convert.ToInt32(dr["cls1_code"].ToString());
                view.cls2_code = Convert.ToInt32(dr["cls2_code"].ToString());
                // checker is converted to int, so a NULL value here throws FormatException.
                view.checker = Convert.ToInt32(dr["checker"].ToString());
                view.her = dr["her"].ToString();
                list.Add(view);
            }
            return list;
        }

        //分类热门列表
        public static List<model_view> view_hot(int cls1_code)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@cls1_code",cls1_code)					
			};
            List<model_view> list = new List<model_view>();
            // Maps the same columns as the paged view_list, leaving checker and her unset.
            DataTable dt = SqlParamsHelper.GetDataSet("view_hot", parameters).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                view.id = Convert.ToInt32(dr["id"].ToString());
                view.name = dr["name"].ToString();
                view.related = dr["related"].ToString();
                view.source = dr["source"].ToString();
                view.time = dr["time"].ToString();
                view.content = dr["content"].ToString();
                view.author = dr["author"].ToString();
                view.typer = Convert.ToInt32(dr["typer"].ToString());
                view.cls1_code = Convert.ToInt32(dr["cls1_code"].ToString());
                view.cls2_code = Convert.ToInt32(dr["cls2_code"].ToString());
                list.Add(view);
            }
            return list;
        }

        //取得记录id(标题)
        public static int view_getname(String name)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@name",name)
			};
            DataTable dt = SqlParamsHelper.GetDataTable("view_getname", parameters);
            // Starts at 0 and is overwritten only from the first row, so if several records share
            // the name, the first returned row's id is used.
            int id = 0;
            // Returns 0 when no record has this name, so a real id of 0 could not be told apart
            // from a miss.
            if (dt.Rows.Count > 0)
            {
                id = Convert.ToInt32(dt.Rows[0]["id"].ToString());
            }
            return id;
        }

        //设置生成标记
        public static void view_checker(int id)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@id",id)
			};
            // The helper's integer result is discarded, so this method reports nothing back to its
            // caller.
            SqlParamsHelper.ExecuteCmd("view_checker", parameters);
        }

        //获取生成标记
        public static String view_gethit(int id)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@id",id)
			};
            // Reuses the view_get command but reads only the checker column, returning it as text,
            // or an empty string when no row matches.
            DataTable dt = SqlParamsHelper.GetDataTable("view_get", parameters);
            String cd = "";
            if (dt.Rows.Count > 0)
            {
                cd = dt.Rows[0]["checker"].ToString();
            }
            return cd;
        }

        //批量生成记录
        public static List<model_view> view_hitlist()
        {
            List<model_view> list = new List<model_view>();
            // Only id and name are mapped for each row.
            DataTable dt = SqlParamsHelper.GetDataSet("view_hitlist").Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                view.id = Convert.ToInt32(dr["id"].ToString());
                view.name = dr["name"].ToString();
                list.Add(view);
            }
            return list;
        }

        //全文检索
        public static List<model_view> view_Search(AspNetPager pager, String name,String table)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@name",name)
			};
            List<model_view> list = new List<model_view>();
            // The @name parameter goes to the Pager overload that accepts parameters, and every
            // column, including checker and her, is mapped.
            DataTable dt = SqlParamsHelper.Pager(pager, "view_search", table, parameters).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                view.id = Convert.ToInt32(dr["id"].ToString());
                view.name = dr["name"].ToString();
                view.related = dr["related"].ToString();
                view.source = dr["source"].ToString();
                view.time = dr["time"].ToString();
                view.content = dr["content"].ToString();
                view.author = dr["author"].ToString();
                view.checker = Convert.ToInt32(dr["checker"].ToString());
                view.her = dr["her"].ToString();
                view.typer = Convert.ToInt32(dr["typer"].ToString());
                view.cls1_code = Convert.ToInt32(dr["cls1_code"].ToString());
                view.cls2_code = Convert.ToInt32(dr["cls2_code"].ToString());
                list.Add(view);
            }
            return list;
        }
        
        //全文搜索记录数
        public static int view_SearchCount(String name)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@name",name)					
			};
            // Takes the same @name as view_Search, so a search and its count use one filter value.
            return SqlParamsHelper.ExecuteScalar("view_searchCount", parameters);
        }

        //批量生成记录2
        public static List<model_view> view_hitlist2(int cls1_code)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@cls1_code",cls1_code)					
			};
            List<model_view> list = new List<model_view>();
            // Works like view_hitlist but is filtered by cls1_code; again only id and name are
            // filled.
            DataTable dt = SqlParamsHelper.GetDataSet("view_hitlist2",parameters).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                view.id = Convert.ToInt32(dr["id"].ToString());
                view.name = dr["name"].ToString();
                list.Add(view);
            }
            return list;
        }

        //RSS记录最新的
        public static List<model_view> view_rss(int cls1_code)
        {
            SqlParameter[] parameters ={ 
					new SqlParameter("@cls1_code",cls1_code)					
			};
            List<model_view> list = new List<model_view>();
            // Fills only the columns listed below and leaves content, typer, related and checker
            // unset.
            DataTable dt = SqlParamsHelper.GetDataSet("view_rss", parameters).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                view.id = Convert.ToInt32(dr["id"].ToString());
                view.name = dr["name"].ToString();
                view.her = dr["her"].ToString();
                view.author = dr["author"].ToString();
                view.cls1_code = Convert.ToInt32(dr["cls1_code"].ToString());
                view.cls2_code = Convert.ToInt32(dr["cls2_code"].ToString());
                view.time = dr["time"].ToString();
                view.source = dr["source"].ToString();
                list.Add(view);
            }
            return list;
        }

        //按日期生成
        public static List<model_view> view_shtmlDate(String time)
        {
            // The date arrives as a String and is sent unchanged, so any parsing or comparison
            // happens in the view_shtmlDate command.
            SqlParameter[] parameters ={ 
					new SqlParameter("@time",time)					
			};
            List<model_view> list = new List<model_view>();
            DataTable dt = SqlParamsHelper.GetDataSet("view_shtmlDate", parameters).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                model_view view = new model_view();
                // Only id is read, so the returned models carry nothing else.
                view.id = Convert.ToInt32(dr["id"].ToString());
                list.Add(view);
            }
            return list;
        }
    }
}
