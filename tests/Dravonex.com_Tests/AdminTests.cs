/*
 * Exercises the administrator and sign-in log calls of the BLL end to end. AdminAccounts takes one
 * account through insert, lookups, a password change and delete, and checks that a second account
 * is untouched. AdminSignIn records a sign-in time and address, then a log entry. The log test
 * empties the log and checks newest-first paging, and the last test checks that a failing
 * procedure reaches the caller as an exception carrying the database's message.
 */
using System;
using System.Linq;
using Dravonex.com_BLL;
using Dravonex.com_Model;
using Wuqi.Webdiyer;
using Xunit;

namespace Dravonex.com_Tests
{
    public class AdminTests
    {
        /// <summary>
        /// Sets name, password, comp and compname only; id, time and ip keep 0 or null.
        /// </summary>
        static model_admin Admin(string name, string password, int comp, string compname)
        {
            model_admin admin = new model_admin();
            admin.name = name;
            admin.password = password;
            admin.comp = comp;
            admin.compname = compname;
            return admin;
        }

        [Fact]
        public void AdminAccounts()
        {
            string first = Shared.Unique("ann"), second = Shared.Unique("bob");
            Assert.False(BLL_admin.checkAdmin(first));
            // Insert returns the rows affected, 1 here, and checkAdmin turns from false to true
            // for the name.
            Assert.Equal(1, BLL_admin.adminInsert(Admin(first, "old", 1, "editor")));
            Assert.True(BLL_admin.checkAdmin(first));
            BLL_admin.adminInsert(Admin(second, "pw", 2, "owner"));

            model_admin a = BLL_admin.adminList().Single(x => x.name == first);
            model_admin b = BLL_admin.adminList().Single(x => x.name == second);
            Assert.Equal(new object[] { 1, "editor", 2, "owner" }, new object[] { a.comp, a.compname, b.comp, b.compname });

            Assert.Equal(1, BLL_admin.adminEditPassword(Admin(first, "new", 0, null)));
            Assert.True(BLL_admin.adminLogin(Admin(first, "new", 0, null)));
            // Once the password is changed, the old one no longer signs in.
            Assert.False(BLL_admin.adminLogin(Admin(first, "old", 0, null)));

            Assert.Equal(first, BLL_admin.admin_getName(a.id));
            Assert.Equal(2, BLL_admin.admin_getcomp(second));

            Assert.Equal(1, BLL_admin.adminDelete(a.id));
            Assert.False(BLL_admin.checkAdmin(first));
            Assert.True(BLL_admin.checkAdmin(second));
        }

        [Fact]
        public void AdminSignIn()
        {
            string name = Shared.Unique("sig");
            BLL_admin.adminInsert(Admin(name, "secret", 1, "editor"));
            Assert.True(BLL_admin.adminLogin(Admin(name, "secret", 0, null)));
            Assert.False(BLL_admin.adminLogin(Admin(name, "wrong", 0, null)));

            model_admin seen = Admin(name, null, 0, null);
            seen.time = "2026-12-13 10:20:30";
            seen.ip = "127.0.0.1";
            Assert.Equal(1, BLL_admin.adminGetTimeOrIP(seen));
            model_admin listed = BLL_admin.adminList().Single(x => x.name == name);
            Assert.Equal(new[] { "2026-12-13 10:20:30", "127.0.0.1" }, new[] { listed.time, listed.ip });

            model_log log = new model_log();
            log.logName = name;
            log.logTime = seen.time;
            log.logIP = seen.ip;
            Assert.Equal(1, BLL_log.log_insert(log));
            // A default pager reads page 1, and First is taken as this sign-in's entry, so the log
            // must list newest first.
            model_log written = BLL_log.log_list(new AspNetPager()).First();
            Assert.Equal(new[] { name, seen.time, seen.ip }, new[] { written.logName, written.logTime, written.logIP });
        }

        [Fact]
        public void LoginLogPagesNewestFirstAndClears()
        {
            BLL_log.log_delete();
            for (int i = 1; i <= 5; i++)
            {
                model_log log = new model_log();
                log.logName = "user" + i;
                log.logTime = "2026-12-0" + i + " 08:00:00";
                log.logIP = "127.0.0." + i;
                BLL_log.log_insert(log);
            }
            AspNetPager pager = new AspNetPager();
            pager.PageSize = 2;
            pager.CurrentPageIndex = 2;
            // Five entries newest first are user5, user4 | user3, user2 | user1; page 2 of size 2
            // is the middle pair.
            Assert.Equal(new[] { "user3", "user2" }, BLL_log.log_list(pager).Select(x => x.logName));
            Assert.Equal(5, BLL_log.log_count());

            // log_delete empties the whole log and returns the rows removed, 5 here, which is why
            // the test clears the log before inserting.
            Assert.Equal(5, BLL_log.log_delete());
            Assert.Equal(0, BLL_log.log_count());
            Assert.Empty(BLL_log.log_list(new AspNetPager()));
        }

        [Fact]
        public void FailingProcedureReachesCallerWithMariaDbMessage()
        {
            // Assert.Throws matches the exact type, so the BLL must surface the failure as a plain
            // Exception rather than SqlException, with MariaDB's message text unchanged.
            Exception e = Assert.Throws<Exception>(() => BLL_admin.adminInsert(Admin(null, "pw", 1, "editor")));
            Assert.Equal("Column 'name' cannot be null", e.Message);
        }
    }
}
