/*
 * Tests the article calls of BLL_view: add, read, edit and delete, listing and paging, section
 * filters, previous/next, search, hit counting, date selection for static pages and RSS. xUnit
 * builds a new instance for each test, so the constructor gives every test its own first- and
 * second-level sections, made through SectionTests helpers. Add puts articles into those sections
 * and reads their ids back by name. Tests that assert on lists of all articles first delete every
 * article with ClearArticles, so the expected orders and counts depend only on what that test
 * added.
 */
using System.Data;
using System.Linq;
using Dravonex.com_BLL;
using Dravonex.com_Model;
using Wuqi.Webdiyer;
using Xunit;

namespace Dravonex.com_Tests
{
    public class ArticleTests
    {
        readonly int cls1, cls2;

        public ArticleTests()
        {
            cls1 = SectionTests.AddCls1(Shared.Unique("s"), 1).id;
            cls2 = SectionTests.AddCls2(Shared.Unique("s"), 1, cls1).id;
        }

        /// <summary>
        /// Adds an article in this test's sections through the BLL and returns its id.
        /// </summary>
        int Add(string name, string time = "2026-12-13 09:00:00", int typer = 1, int section2 = 0, string content = "text")
        {
            // Every field is filled so that the read-back checks can compare each of them.
            model_view view = new model_view();
            view.name = name;
            view.author = "author of " + name;
            view.related = "related";
            view.source = "source";
            view.time = time;
            view.typer = typer;
            view.content = content;
            view.cls1_code = cls1;
            // A section2 of 0 means this test's own second-level section; any other value places
            // the article elsewhere.
            view.cls2_code = section2 == 0 ? cls2 : section2;
            view.her = name + ".shtml";
            BLL_view.view_insert(view);
            // The id is found by name, so names passed to Add must differ within a test for the
            // returned id to be this article's.
            return BLL_view.view_getname(name);
        }

        static void ClearArticles()
        {
            // Deletes each article by its id as text; view_delete takes a string.
            foreach (model_view view in BLL_view.view_list())
            {
                BLL_view.view_delete(view.id.ToString());
            }
        }

        [Fact]
        public void AddGetEditDelete()
        {
            // 5000 characters make 10000 bytes of UTF-16, more than one 4096-byte packet, so the
            // read-back content checks long text across packets.
            string name = Shared.Unique("a"), content = new string('x', 5000);
            Assert.False(BLL_view.view_checkName(name));
            int id = Add(name, "2026-12-13 09:30:00", 3, 0, content);
            Assert.True(BLL_view.view_checkName(name));

            model_view got = BLL_view.view_get(id);
            Assert.Equal(new object[] { id, name, "author of " + name, "2026-12-13 09:30:00", content, 3, cls1, cls2, name + ".shtml" },
                new object[] { got.id, got.name, got.author, got.time, got.content, got.typer, got.cls1_code, got.cls2_code, got.her });

            got.name = name + "x";
            got.content = "edited";
            got.time = "2030-01-01 00:00:00";
            Assert.Equal(1, BLL_view.view_edit(got));
            model_view edited = BLL_view.view_get(id);
            // The name and content change, but the time keeps its original value, so view_edit
            // leaves time as it was.
            Assert.Equal(new[] { name + "x", "edited", "2026-12-13 09:30:00" }, new[] { edited.name, edited.content, edited.time });
            Assert.Equal(id, BLL_view.view_getname(name + "x"));
            // A name with no article gives 0, not an error.
            Assert.Equal(0, BLL_view.view_getname(name));

            Assert.Equal(1, BLL_view.view_delete(id.ToString()));
            // A deleted id gives a model whose id is 0 rather than null.
            Assert.Equal(0, BLL_view.view_get(id).id);
        }

        [Fact]
        public void ArticleLists()
        {
            ClearArticles();
            int other = SectionTests.AddCls2(Shared.Unique("s"), 2, cls1).id;
            int[] ids = { Add("first", typer: 1), Add("second", typer: 2), Add("third", typer: 1, section2: other),
                          Add("fourth", typer: 2), Add("fifth", typer: 1) };

            // All five share the default time, and the expected order is the reverse of insertion.
            Assert.Equal(new[] { "fifth", "fourth", "third", "second", "first" }, BLL_view.view_list().Select(x => x.name));
            AspNetPager pager = new AspNetPager();
            pager.PageSize = 2;
            pager.CurrentPageIndex = 2;
            // Page 2 of size 2 in fifth, fourth, third, second, first is third and second.
            Assert.Equal(new[] { "third", "second" }, BLL_view.view_list(pager, "view").Select(x => x.name));
            Assert.Equal(5, BLL_view.view_count());

            // "third" sits in the other second-level section, so it is missing from every cls2
            // list.
            string[] inSection = { "fifth", "fourth", "second", "first" };
            Assert.Equal(inSection, BLL_view.view_getlist1(cls2).Select(x => x.name));
            Assert.Equal(inSection, BLL_view.class2(cls2).Select(x => x.name));
            Assert.Equal(inSection, BLL_view.view_list2(cls2).Select(x => x.name));
            Assert.Equal(new[] { "third" }, BLL_view.class2(other).Select(x => x.name));
            // view_count2 counts all five across both second-level sections of cls1; view_count3
            // counts only the four in cls2.
            Assert.Equal(5, BLL_view.view_count2(cls1));
            Assert.Equal(4, BLL_view.view_count3(cls2));
            Assert.Equal(new[] { "fifth", "fourth", "third", "second", "first" }, BLL_view.view_tags1().Select(x => x.name));
            // Only fourth and second were added with typer 2.
            Assert.Equal(new[] { "fourth", "second" }, BLL_view.view_tags3(2).Select(x => x.name));
        }

        [Fact]
        public void PagingPastTheLastPageIsEmpty()
        {
            ClearArticles();
            Add(Shared.Unique("a"));
            Add(Shared.Unique("b"));
            AspNetPager pager = new AspNetPager();
            pager.PageSize = 2;
            Assert.Equal(2, BLL_view.view_list(pager, "view").Count);
            pager.CurrentPageIndex = 2;
            Assert.Empty(BLL_view.view_list(pager, "view"));
        }

        [Fact]
        public void PreviousAndNextStayInTheSameSections()
        {
            int other = SectionTests.AddCls2(Shared.Unique("s"), 2, cls1).id;
            int first = Add(Shared.Unique("a")), between = Add(Shared.Unique("b"), section2: other);
            int middle = Add(Shared.Unique("c")), last = Add(Shared.Unique("d"));

            // The previous article of middle skips between, which sits in another second-level
            // section, and lands on first.
            Assert.Equal(first, (int)BLL_view.view_min(middle, cls1, cls2).Rows[0]["id"]);
            Assert.Equal(last, (int)BLL_view.view_max(middle, cls1, cls2).Rows[0]["id"]);
            Assert.Equal(middle, (int)BLL_view.view_max(first, cls1, cls2).Rows[0]["id"]);
            // With no earlier or later article in the same sections, the table comes back with no
            // rows rather than null.
            Assert.Equal(0, BLL_view.view_min(first, cls1, cls2).Rows.Count);
            Assert.Equal(0, BLL_view.view_max(last, cls1, cls2).Rows.Count);
            // between is the only article in other, so it has no next.
            Assert.Equal(0, BLL_view.view_max(between, cls1, other).Rows.Count);
        }

        [Fact]
        public void Search()
        {
            string term = Shared.Unique("term");
            Add("a " + term);
            Add(Shared.Unique("b"), content: "body with " + term);
            Add("c " + term + " again");
            Add(Shared.Unique("d"));

            // view_like matches names only: the article with the term only in its content is left
            // out, and the newest comes first.
            Assert.Equal(new[] { "c " + term + " again", "a " + term }, BLL_view.view_like(term).Select(x => x.name));
            AspNetPager pager = new AspNetPager();
            pager.PageSize = 2;
            pager.CurrentPageIndex = 2;
            // Search also matches content, so results run c, b, a; page 2 of size 2 holds only a,
            // and the count is 3.
            Assert.Equal(new[] { "a " + term }, BLL_view.view_Search(pager, term, "view").Select(x => x.name));
            Assert.Equal(3, BLL_view.view_SearchCount(term));
        }

        [Fact]
        public void HitsAndStaticGeneration()
        {
            ClearArticles();
            int once = Add("once", "2020-02-29 08:00:00"), never = Add("never", "2020-02-29 23:59:59");
            int twice = Add("twice", "2020-03-01 00:00:00");
            // twice gets two hits, once gets one and never none, which gives the hit order twice,
            // once, never.
            BLL_view.view_checker(twice);
            BLL_view.view_checker(once);
            BLL_view.view_checker(twice);

            Assert.Equal("2", BLL_view.view_gethit(twice));
            Assert.Equal("0", BLL_view.view_gethit(never));
            string[] byHits = { "twice", "once", "never" };
            Assert.Equal(byHits, BLL_view.view_hot(cls1).Select(x => x.name));
            Assert.Equal(byHits, BLL_view.view_hitlist().Select(x => x.name));
            Assert.Equal(byHits, BLL_view.view_hitlist2(cls1).Select(x => x.name));
            // A first-level section with no articles gives an empty hit list, not an error.
            Assert.Empty(BLL_view.view_hitlist2(SectionTests.AddCls1(Shared.Unique("e"), 1).id));

            // Both 08:00:00 and 23:59:59 on 2020-02-29 match a noon query on that day while
            // 2020-03-01 does not, so the day is compared, not the time.
            Assert.Equal(new[] { once, never }, BLL_view.view_shtmlDate("2020-02-29 12:00:00").Select(x => x.id));
        }

        [Fact]
        public void RssItemsNewestFirst()
        {
            string older = Shared.Unique("o"), newer = Shared.Unique("n");
            Add(older, "2026-12-01 10:00:00");
            Add(newer, "2026-12-02 10:00:00");
            // The two times differ by a day, so newest first puts newer ahead of older.
            model_view[] items = BLL_view.view_rss(cls1).ToArray();
            Assert.Equal(new[] { newer, older }, items.Select(x => x.name));
            Assert.Equal(new object[] { newer + ".shtml", "author of " + newer, cls1, cls2, "2026-12-02 10:00:00", "source" },
                new object[] { items[0].her, items[0].author, items[0].cls1_code, items[0].cls2_code, items[0].time, items[0].source });
        }
    }
}
