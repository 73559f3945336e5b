/*
 * Tests friend links through BLL_link: listing by pass and type, reading, editing, deleting and
 * approval. AddLink inserts a link and finds its id by name in link_list for the same pass value.
 * Names cuts any list down to this test's own names in list order, so rows from other tests do not
 * change the comparisons.
 */
using System.Linq;
using Dravonex.com_BLL;
using Dravonex.com_Model;
using Xunit;

namespace Dravonex.com_Tests
{
    public class LinkTests
    {
        static int AddLink(string name, int type, int pass)
        {
            model_link link = new model_link();
            link.linkname = name;
            link.linkurl = "http://localhost/" + name;
            link.linkimg = name + ".png";
            link.type = type;
            link.pass = pass;
            link.time = "2026-12-13 11:00:00";
            BLL_link.link_insert(link);
            return BLL_link.link_list(pass).Single(x => x.linkname == name).id;
        }

        static string[] Names(System.Collections.Generic.List<model_link> links, params string[] ours)
        {
            // Where keeps the list's order, so the asserts also check ordering.
            return links.Select(x => x.linkname).Where(ours.Contains).ToArray();
        }

        [Fact]
        public void FriendLinks()
        {
            string text = Shared.Unique("t"), logo = Shared.Unique("l"), approved = Shared.Unique("a");
            int textId = AddLink(text, 1, 0), logoId = AddLink(logo, 2, 0);
            AddLink(approved, 2, 1);

            Assert.Equal(new[] { logo, text }, Names(BLL_link.link_list(0), text, logo, approved));
            // The three links show the first argument filtering on pass and the second on type:
            // (0, 2) leaves only logo.
            Assert.Equal(new[] { logo }, Names(BLL_link.link_list2(0, 2), text, logo, approved));
            Assert.Equal(new[] { approved }, Names(BLL_link.link_list2(1, 2), text, logo, approved));

            model_link got = BLL_link.link_get(textId);
            Assert.Equal(new object[] { text, "http://localhost/" + text, text + ".png", 1 },
                new object[] { got.linkname, got.linkurl, got.linkimg, got.type });
            // id is set from textId so that link_edit changes this row.
            got.id = textId;
            got.linkurl = "http://localhost/edited";
            got.type = 2;
            Assert.Equal(1, BLL_link.link_edit(got));
            model_link edited = BLL_link.link_list(0).Single(x => x.id == textId);
            // The edit leaves pass and time as they were inserted.
            Assert.Equal(new object[] { "http://localhost/edited", 2, 0, "2026-12-13 11:00:00" },
                new object[] { edited.linkurl, edited.type, edited.pass, edited.time });

            Assert.Equal(1, BLL_link.link_delete(logoId));
            Assert.Equal(new[] { text }, Names(BLL_link.link_list(0), text, logo, approved));
        }

        [Fact]
        public void ApprovalMovesALinkToTheApprovedList()
        {
            string name = Shared.Unique("n");
            int id = AddLink(name, 1, 0);
            // link_check sets pass to 1, moving the link from list 0 to list 1.
            Assert.Equal(1, BLL_link.link_check(id));
            Assert.DoesNotContain(BLL_link.link_list(0), x => x.id == id);
            Assert.Equal(1, BLL_link.link_list(1).Single(x => x.id == id).pass);
        }
    }
}
