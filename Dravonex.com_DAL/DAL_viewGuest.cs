/*
 * Stores and reads guest comments left on either a scenic spot, keyed by view_code, or a news
 * item, keyed by news_code, using model_viewGuest for both. Each insert packs model fields into
 * SqlParameters and passes them with a command name to SqlParamsHelper.ExecuteCmd, returning its
 * integer unchanged. Each list call runs a named command through GetDataSet and maps every row of
 * the first table to a new model. All methods are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Dravonex.com_Model;
using Dravonex.com_DbHelper;
namespace Dravonex.com_DAL
{
   public class DAL_viewGuest
    {
        //插入景点留言
        public static int viewGuest_insert(model_viewGuest guest)
        {
            SqlParameter[] pram = { 
                                  new SqlParameter("@guestName", guest.guestName),
                                  new SqlParameter("@guestContent", guest.guestContent),
                                  new SqlParameter("@time", guest.time),
                                  new SqlParameter("@view_code", guest.view_code),
                                  };
            // Whatever integer ExecuteCmd yields is passed straight back to the caller.
            return SqlParamsHelper.ExecuteCmd("viewGuest_insert", pram);
           
        }

        //查找景点留言
         public static List<model_viewGuest> viewGuest_list(int view_code)
        {

            SqlParameter[] pram = {
                                  new SqlParameter("@view_code", view_code),
                                 };
            // Only the first result table is read; any further tables are ignored.
            DataTable dt = SqlParamsHelper.GetDataSet("viewGuest_list", pram).Tables[0];
            List<model_viewGuest> guests = new List<model_viewGuest>();

            foreach (DataRow row in dt.Rows)
            {
                model_viewGuest guest = new model_viewGuest();
                // A null id becomes an empty string via ToString, which makes Convert.ToInt32
                // throw.
                guest.id = Convert.ToInt32(row["id"].ToString());
                guest.guestName = row["guestName"].ToString();
                guest.guestContent = row["guestContent"].ToString();
                // Time is kept as whatever text the column's ToString produces, so its format
                // follows the database type.
                guest.time = row["time"].ToString();
                // view_code is not filled on returned items; callers already hold it.
                guests.Add(guest);
         }
            return guests;
        } 
         
         //新闻留言
         
        

         //插入新闻留言
         public static int newsGuest_insert(model_viewGuest guest)
         {
             SqlParameter[] pram = { 
                                  new SqlParameter("@guestName", guest.guestName),
                                  new SqlParameter("@guestContent", guest.guestContent),
                                  new SqlParameter("@time", guest.time),
                                  new SqlParameter("@news_code", guest.news_code),
                                  };
             return SqlParamsHelper.ExecuteCmd("newsGuest_insert", pram);

         }

         //查找新闻留言
         public static List<model_viewGuest> newsGuest_list(int news_code)
         {

             SqlParameter[] pram = {
                                  new SqlParameter("@news_code", news_code),
                                 };
             DataTable dt = SqlParamsHelper.GetDataSet("newsGuest_list", pram).Tables[0];
             List<model_viewGuest> guests = new List<model_viewGuest>();

             foreach (DataRow row in dt.Rows)
             {
                 model_viewGuest guest = new model_viewGuest();
                 // Row mapping matches viewGuest_list, with the same null-id behaviour and
                 // news_code left unset.
                 guest.id = Convert.ToInt32(row["id"].ToString());
                 guest.guestName = row["guestName"].ToString();
                 guest.guestContent = row["guestContent"].ToString();
                 guest.time = row["time"].ToString();
                 guests.Add(guest);
             }
             return guests;
         } 

    }
}
