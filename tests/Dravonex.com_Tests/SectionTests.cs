/*
 * Tests first- and second-level sections through BLL_cls1 and BLL_cls2, and how sections and
 * articles from BLL_view block a delete. AddCls1 and AddCls2 insert a section and read it back by
 * its unique name from a list, which gives the test its id. The tests check list order by sort
 * value, lookup, edit and delete, and one of them reads cls1_get from eight threads at once.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using Dravonex.com_BLL;
using Dravonex.com_Model;
using Xunit;

namespace Dravonex.com_Tests
{
    public class SectionTests
    {
        /// <summary>
        /// Adds a first-level section through the BLL and returns it as cls1_list shows it.
        /// </summary>
        public static model_cls1 AddCls1(string name, int sort)
        {
            model_cls1 cls = new model_cls1();
            cls.cls_name = name;
            cls.sort = sort;
            BLL_cls1.cls1Insert(cls);
            return BLL_cls1.cls1_list().Single(x => x.cls_name == name);
        }

        /// <summary>
        /// The new row is found among class1's children of cls1_code, so Single fails if the insert
        /// did not attach it there.
        /// </summary>
        public static model_cls2 AddCls2(string name, int sort, int cls1_code)
        {
            model_cls2 cls = new model_cls2();
            cls.cls_name = name;
            cls.sort = sort;
            cls.cls1_code = cls1_code;
            BLL_cls2.cls2Insert(cls);
            return BLL_cls2.class1(cls1_code).Single(x => x.cls_name == name);
        }

        [Fact]
        public void FirstLevelSections()
        {
            string late = Shared.Unique("late"), early = Shared.Unique("early");
            model_cls1 b = AddCls1(late, 9002);
            // early is added second but with the lower sort, and both lists expect it first, so
            // they are ordered by sort, not by insertion.
            model_cls1 a = AddCls1(early, 9001);
            Assert.Equal(new[] { early, late },
                BLL_cls1.cls1_list().Select(x => x.cls_name).Where(x => x == early || x == late));
            DataTable table = BLL_cls1.cls1DataSet().Tables["cls1"];
            Assert.Equal(new[] { early, late },
                table.Rows.Cast<DataRow>().Select(r => r["cls_name"].ToString()).Where(x => x == early || x == late));

            model_cls1 got = BLL_cls1.cls1_get(a.id);
            Assert.Equal(new object[] { early, 9001 }, new object[] { got.cls_name, got.sort });
            a.cls_name = early + "x";
            a.sort = 9003;
            Assert.Equal(1, BLL_cls1.cls1Edit(a));
            got = BLL_cls1.cls1_get(a.id);
            Assert.Equal(new object[] { early + "x", 9003 }, new object[] { got.cls_name, got.sort });

            // b has no child sections or articles, so the check is false.
            Assert.False(BLL_cls1.cls1DelCheck(b.id));
            Assert.Equal(1, BLL_cls1.cls1Delete(b.id));
            // A missing section comes back as a model with id 0, not null.
            Assert.Equal(0, BLL_cls1.cls1_get(b.id).id);
        }

        [Fact]
        public void SectionsReadFromManyThreadsAtOnce()
        {
            model_cls1[] sections = Enumerable.Range(0, 4).Select(i => AddCls1(Shared.Unique("t"), i)).ToArray();
            // Each thread stores its exception here instead of throwing, and the final assert
            // reports them after all threads end.
            Exception[] faults = new Exception[8];
            Thread[] threads = Enumerable.Range(0, faults.Length).Select(t => new Thread(() =>
            {
                // t % 4 spreads the eight threads over four sections, two per section, with 50
                // reads each.
                model_cls1 mine = sections[t % sections.Length];
                try
                {
                    for (int i = 0; i < 50; i++)
                        Assert.Equal(mine.cls_name, BLL_cls1.cls1_get(mine.id).cls_name);
                }
                catch (Exception e) { faults[t] = e; }
            })).ToArray();
            foreach (Thread thread in threads) thread.Start();
            // Join makes sure every thread has finished writing faults before it is checked.
            foreach (Thread thread in threads) thread.Join();
            Assert.Empty(faults.Where(e => e != null));
        }

        [Fact]
        public void DeleteCheckHoldsWhileSectionsOrArticlesUseIt()
        {
            model_cls1 parent = AddCls1(Shared.Unique("p"), 1);
            model_cls2 child = AddCls2(Shared.Unique("c"), 1, parent.id);
            // The check is true while a child section points at the parent; after the child goes
            // it turns false, and an article with the same cls1_code makes it true again.
            Assert.True(BLL_cls1.cls1DelCheck(parent.id));
            BLL_cls2.cls2Delete(child.id);
            Assert.False(BLL_cls1.cls1DelCheck(parent.id));

            model_view view = new model_view();
            view.name = Shared.Unique("v");
            view.time = "2026-12-13 09:00:00";
            view.cls1_code = parent.id;
            BLL_view.view_insert(view);
            Assert.True(BLL_cls1.cls1DelCheck(parent.id));
            // The article is found by its unique name, and the result is passed to view_delete as
            // a string.
            BLL_view.view_delete(BLL_view.view_getname(view.name).ToString());
            Assert.False(BLL_cls1.cls1DelCheck(parent.id));
        }

        [Fact]
        public void SecondLevelSections()
        {
            model_cls1 parent = AddCls1(Shared.Unique("p"), 1), other = AddCls1(Shared.Unique("o"), 1);
            string late = Shared.Unique("late"), early = Shared.Unique("early");
            model_cls2 b = AddCls2(late, 2, parent.id);
            model_cls2 a = AddCls2(early, 1, parent.id);
            // A child of other with the lowest sort, which must not show up in parent's lists.
            AddCls2(Shared.Unique("elsewhere"), 0, other.id);

            string[] bySort = { early, late };
            Assert.Equal(bySort, BLL_cls2.cls2_list(parent.id.ToString()).Select(x => x.cls_name));
            Assert.Equal(bySort, BLL_cls2.cls2_table(parent.id.ToString()).Rows.Cast<DataRow>().Select(r => r["cls_name"].ToString()));
            Assert.Equal(bySort, BLL_cls2.class1(parent.id).Select(x => x.cls_name));
            // cls2DataSet holds the sections of every parent, so rows are filtered by cls1_code
            // first.
            Assert.Equal(bySort, BLL_cls2.cls2DataSet().Tables["cls2"].Rows.Cast<DataRow>()
                .Where(r => (int)r["cls1_code"] == parent.id).Select(r => r["cls_name"].ToString()));

            model_cls2 got = BLL_cls2.cls2_get(b.id);
            Assert.Equal(new object[] { late, 2, parent.id }, new object[] { got.cls_name, got.sort, got.cls1_code });
            Assert.Equal(b.id, BLL_cls2.cls2_get2(b.id, parent.id).id);
            // cls2_get2 matches id and parent together, and the wrong parent gives id 0.
            Assert.Equal(0, BLL_cls2.cls2_get2(b.id, other.id).id);
            // a has sort 1 against b's 2, so cls2_get3 is expected to return the lowest-sort
            // child.
            Assert.Equal(a.id, BLL_cls2.cls2_get3(parent.id).id);

            b.cls_name = late + "x";
            // Moving b to other leaves only early under parent.
            b.cls1_code = other.id;
            Assert.Equal(1, BLL_cls2.cls2Edit(b));
            Assert.Equal(new[] { early }, BLL_cls2.class1(parent.id).Select(x => x.cls_name));
            Assert.Equal(late + "x", BLL_cls2.cls2_get2(b.id, other.id).cls_name);

            Assert.Equal(1, BLL_cls2.cls2Delete(a.id));
            Assert.Empty(BLL_cls2.class1(parent.id));
        }
    }
}
