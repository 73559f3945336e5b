/*
 * Runs stored procedures against the SQL Server database named by the "ConnStr" app setting and
 * returns row counts, a single integer, DataSets, DataTables, or one page of rows for an
 * AspNetPager. Every public query method follows the same path: Open builds a fresh connection and
 * command in the thread-static fields, the method fills in the procedure name and parameters, runs
 * it, and Close in a finally block shuts the connection again. No connection outlives a single
 * call. Failures are rethrown as a plain Exception with the same message, and the original is kept
 * as the inner exception.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using Wuqi.Webdiyer;

namespace Dravonex.com_DbHelper
{
    /// <summary>
    /// Only static members do any work; the instance constructor creates an object with no state.
    /// </summary>
    public class SqlParamsHelper
    {
        /// <summary>
        /// Each thread has its own copy of these fields, so a call on one thread never replaces
        /// the connection and command another thread is using at the same time.
        /// </summary>
        [ThreadStatic] static SqlConnection Conn;
        [ThreadStatic] static SqlCommand Cmd;
        [ThreadStatic] static DataSet Ds;
        [ThreadStatic] static SqlDataAdapter Da;
        [ThreadStatic] static DataTable Dt;

        public SqlParamsHelper()
        {
        }
        //打开数据库
        public static void Open()
        {
            // New objects on each call mean parameters added by an earlier call on this thread
            // never carry over to the next command.
            Conn = new SqlConnection();
            Cmd = new SqlCommand();
            if (Conn.State.Equals(ConnectionState.Closed))
            {
                // The connection string is read from appSettings on every open, not from the
                // connectionStrings section.
                Conn.ConnectionString = ConfigurationManager.AppSettings["ConnStr"];
                Conn.Open();
            }
            Cmd.Connection = Conn;
        }
        //关闭数据库
        public static void Close()
        {
            // Disposal is skipped when the connection never reached Open, for example when
            // Conn.Open threw inside Open.
            if (Conn.State.Equals(ConnectionState.Open))
            {
                Conn.Close();
                Conn.Dispose();
            }
        }
        //执行SQLCommand,返回影响行数
        public static int ExecuteCmd(string sql, params SqlParameter[] Params)
        {
            try
            {
                Open();

                // The sql argument is treated as a stored procedure name, not as query text.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = sql;
                // Calling with no extra arguments passes an empty array, so the loop adds nothing;
                // an explicit null array throws here and the error is wrapped below.
                for (int i = 0; i <= Params.Length - 1; i++)
                {
                    Cmd.Parameters.Add(Params[i]);
                }
                return Cmd.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                // Callers that catch SqlException will not match this, because the type becomes
                // Exception; the SqlException is still available as InnerException.
                throw new Exception(E.Message, E);
            }
            finally
            {
                // Runs after the return value is computed, so the count is already in hand when
                // the connection closes.
                Close();
            }
        }
        //查询返回DataSet()
        public static DataSet GetDataSet(string sql, params SqlParameter[] Params)
        {
            {
                try
                {
                    Open();

                    Cmd.CommandType = CommandType.StoredProcedure;
                    Cmd.CommandText = sql;

                    for (int i = 0; i <= Params.Length - 1; i++)
                    {
                        Cmd.Parameters.Add(Params[i]);
                    }
                    Da = new SqlDataAdapter();
                    Da.SelectCommand = Cmd;
                    Ds = new DataSet();
                    // The adapter puts each result set the procedure returns into its own table in
                    // the DataSet.
                    Da.Fill(Ds);
                    return Ds;
                }
                catch (Exception E)
                {
                    throw new Exception(E.Message, E);
                }
                finally
                {
                    Close();
                }
            }
        }
        //重载查询返回DataSet()
        public static DataSet GetDataSet(string sql)
        {
            {
                try
                {
                    Open();

                    Cmd.CommandType = CommandType.StoredProcedure;
                    Cmd.CommandText = sql;
                    Da = new SqlDataAdapter();
                    Da.SelectCommand = Cmd;
                    Ds = new DataSet();
                    Da.Fill(Ds);
                    return Ds;
                }
                catch (Exception E)
                {
                    throw new Exception(E.Message, E);
                }
                finally
                {
                    Close();
                }
            }
        }
        //重载查询返回DataSet()（表名）
        public static DataSet GetDataSet(string sql, string table)
        {
            {
                try
                {
                    Open();

                    Cmd.CommandType = CommandType.StoredProcedure;
                    Cmd.CommandText = sql;

                    Da = new SqlDataAdapter();
                    Da.SelectCommand = Cmd;
                    Ds = new DataSet();
                    // Results go into a table with the given name; a call with two strings binds
                    // here rather than to the params overload.
                    Da.Fill(Ds, table);
                    return Ds;
                }
                catch (Exception E)
                {
                    throw new Exception(E.Message, E);
                }
                finally
                {
                    Close();
                }
            }
        }
        //查询第一行第一列
        public static int ExecuteScalar(string sql)
        {
            try
            {
                Open();

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = sql;
                // The unboxing cast needs the first column of the first row to be a boxed int; a
                // null or other type throws, and the error is rethrown wrapped.
                return (int)Cmd.ExecuteScalar();

            }
            catch (Exception E)
            {
                throw new Exception(E.Message, E);
            }
            finally
            {
                Close();
            }
        }
        //重载单行单列
        public static int ExecuteScalar(string sql, params SqlParameter[] Params)
        {
            try
            {
                Open();

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = sql;
                for (int i = 0; i <= Params.Length - 1; i++)
                {
                    Cmd.Parameters.Add(Params[i]);
                }
                return (int)Cmd.ExecuteScalar();

            }
            catch (Exception E)
            {
                throw new Exception(E.Message, E);
            }
            finally
            {
                Close();
            }
        }
        //查询返回DataTable
        public static DataTable GetDataTable(string sql, params SqlParameter[] Params)
        {
            {
                try
                {
                    Open();

                    Cmd.CommandType = CommandType.StoredProcedure;
                    Cmd.CommandText = sql;
                    for (int i = 0; i <= Params.Length - 1; i++)
                    {
                        Cmd.Parameters.Add(Params[i]);
                    }
                    Da = new SqlDataAdapter();
                    Da.SelectCommand = Cmd;
                    // The returned table stays referenced by the thread-static field until the
                    // next call on this thread replaces it.
                    Dt = new DataTable();
                    Da.Fill(Dt);
                    return Dt;
                }
                catch (Exception E)
                {
                    throw new Exception(E.Message, E);
                }
                finally
                {
                    Close();
                }
            }
        }
        //分页查询返回DataSet（DataTable）
        public static DataSet Pager(AspNetPager Page, string sql, string Table, params SqlParameter[] Params)
        {
            try
            {

                Open();

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = sql;
                for (int i = 0; i <= Params.Length - 1; i++)
                {
                    Cmd.Parameters.Add(Params[i]);
                }
                Da = new SqlDataAdapter();
                Da.SelectCommand = Cmd;
                Ds = new DataSet();
                // The start row is derived from the 1-based page index: with PageSize 10 and
                // CurrentPageIndex 3 it is 10 * (3 - 1) = 20, so rows 21 to 30 are loaded into
                // Table. Page 1 gives a start of 0.
                Da.Fill(Ds, Page.PageSize * (Page.CurrentPageIndex - 1), Page.PageSize, Table);
                return Ds;

            }
            catch (Exception E)
            {
                throw new Exception(E.Message, E);
            }
            finally
            {
                Close();
            }
        }
        //重载
        public static DataSet Pager(AspNetPager Page, string sql, string Table)
        {
            try
            {
                Open();

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = sql;

                Da = new SqlDataAdapter();
                Da.SelectCommand = Cmd;
                Ds = new DataSet();
                // The paging arithmetic matches the parameterised overload; the only difference is
                // that no parameters are added to the command.
                Da.Fill(Ds, Page.PageSize * (Page.CurrentPageIndex - 1), Page.PageSize, Table);
                return Ds;
            }
            catch (Exception E)
            {
                throw new Exception(E.Message, E);
            }
            finally
            {
                Close();
            }
        }
    }
}
