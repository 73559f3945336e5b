/*
 * Exercises guestbook messages kept through BLL_news and the comment lists kept through
 * BLL_viewGuest, against the shared database. AddMessage inserts a model_news and reads its id
 * back by name through news_get2, so each message needs a name that no other row has.
 * GuestbookMessages empties the message table first, then checks counts, list orders, type
 * filtering, search, paging, reading, updating and deleting on three known rows. The other two
 * tests use Unique names instead, so they only see their own rows.
 */
using System.Linq;
using Dravonex.com_BLL;
using Dravonex.com_Model;
using Wuqi.Webdiyer;
using Xunit;

namespace Dravonex.com_Tests
{
    public class GuestbookTests
    {
        static int AddMessage(string name, int type, string time = "2026-12-13 09:00:00")
        {
            model_news news = new model_news();
            news.name = name;
            news.content = "content of " + name;
            news.source = "visitor";
            news.time = time;
            news.type = type;
            news.related = "related";
            BLL_news.news_insert(news);
            // news_get2 finds the row by its whole name; MessageNotFoundGivesIdZero shows that a
            // partial name does not match.
            return BLL_news.news_get2(name).id;
        }

        [Fact]
        public void GuestbookMessages()
        {
            // Deletes every message so that the count of 3 and the full-list orders below see only
            // the three rows added here.
            foreach (model_news old in BLL_news.news_list())
            {
                BLL_news.news_delete(old.id);
            }
            int first = AddMessage("first question", 1, "2026-12-11 08:00:00");
            // second and third question share the default time, yet every list expects third
            // before second, so the ordering does not rest on time alone.
            AddMessage("second", 2);
            AddMessage("third question", 1);

            AspNetPager pager = new AspNetPager();
            // With two per page, the first page holds the two newest of the three messages.
            pager.PageSize = 2;
            Assert.Equal(new[] { "third question", "second" }, BLL_news.news_list(pager, "news").Select(x => x.name));
            Assert.Equal(3, BLL_news.news_count());
            string[] newestFirst = { "third question", "second", "first question" };
            Assert.Equal(newestFirst, BLL_news.news_list().Select(x => x.name));
            Assert.Equal(newestFirst, BLL_news.news_getlist3().Select(x => x.name));
            Assert.Equal(newestFirst, BLL_news.news_getlist2().Select(x => x.name));
            // Only type 1 messages come back, so second (type 2) drops out.
            Assert.Equal(new[] { "third question", "first question" }, BLL_news.news_getlist1(1).Select(x => x.name));
            // Both names containing question match, and each content also contains its name.
            Assert.Equal(new[] { "third question", "first question" }, BLL_news.news_like("question").Select(x => x.name));

            model_news got = BLL_news.news_get(first);
            Assert.Equal(new object[] { "first question", "content of first question", "visitor", "2026-12-11 08:00:00", 1, "related" },
                new object[] { got.name, got.content, got.source, got.time, got.type, got.related });
            got.content = "answered";
            got.type = 2;
            got.time = "2030-01-01 00:00:00";
            Assert.Equal(1, BLL_news.news_update(got));
            model_news updated = BLL_news.news_get(first);
            // news_update is expected to store the new content and type but keep the original
            // time, even though got.time was changed.
            Assert.Equal(new object[] { "answered", 2, "2026-12-11 08:00:00" }, new object[] { updated.content, updated.type, updated.time });

            Assert.Equal(1, BLL_news.news_delete(first));
            Assert.Equal(2, BLL_news.news_count());
        }

        [Fact]
        public void MessageNotFoundGivesIdZero()
        {
            string name = Shared.Unique("m");
            int id = AddMessage(name, 1);
            // Substring(1) drops the prefix letter, so a lookup by this shorter name must miss,
            // and a miss gives a model with id 0 instead of null.
            Assert.Equal(0, BLL_news.news_get2(name.Substring(1)).id);
            BLL_news.news_delete(id);
            Assert.Equal(0, BLL_news.news_get(id).id);
            Assert.Equal(0, BLL_news.news_get2(name).id);
        }

        [Fact]
        public void CommentsOfArticlesAndMessagesStayApart()
        {
            int message = AddMessage(Shared.Unique("m"), 1);
            // An article and a message with the same id: each kind of comment keeps to its own.
            int article = message;
            string[] names = { "ann", "bob", "cy" };
            for (int i = 0; i < names.Length; i++)
            {
                model_viewGuest guest = new model_viewGuest();
                guest.guestName = names[i];
                guest.guestContent = "says " + names[i];
                guest.time = "2026-12-13 10:0" + i + ":00";
                guest.view_code = article;
                guest.news_code = message;
                // ann and bob become article comments and cy becomes a message comment, all
                // carrying the same id in both view_code and news_code.
                if (i < 2) BLL_viewGuest.viewGuest_insert(guest);
                else BLL_viewGuest.newsGuest_insert(guest);
            }

            model_viewGuest[] onArticle = BLL_viewGuest.viewGuest_list(article).ToArray();
            Assert.Equal(new[] { "ann", "bob" }, onArticle.Select(x => x.guestName));
            Assert.Equal(new[] { "says ann", "2026-12-13 10:00:00" }, new[] { onArticle[0].guestContent, onArticle[0].time });
            Assert.Equal(new[] { "cy" }, BLL_viewGuest.newsGuest_list(message).Select(x => x.guestName));
        }
    }
}
