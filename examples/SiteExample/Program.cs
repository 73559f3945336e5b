// Uses the back end as a site's pages would: adds a first- and a second-level section and two
// articles in them, then shows the first page of the paged article list with its total.
using System;
using System.Linq;
using Dravonex.com_BLL;
using Dravonex.com_Model;
using Wuqi.Webdiyer;

namespace SiteExample
{
    public static class Program
    {
        public static void Main()
        {
            model_cls1 cls1 = new model_cls1();
            cls1.cls_name = "News";
            cls1.sort = 1;
            BLL_cls1.cls1Insert(cls1);
            // The result of cls1Insert is not used; the new row is read back by name instead, and
            // Last takes the final match when the list holds more than one "News".
            cls1 = BLL_cls1.cls1_list().Last(x => x.cls_name == "News");
            Console.WriteLine("First-level section:  " + cls1.id + " " + cls1.cls_name);

            model_cls2 cls2 = new model_cls2();
            cls2.cls_name = "Company news";
            cls2.sort = 1;
            cls2.cls1_code = cls1.id;
            BLL_cls2.cls2Insert(cls2);
            cls2 = BLL_cls2.cls2_get3(cls1.id);
            Console.WriteLine("Second-level section: " + cls2.id + " " + cls2.cls_name + " (in " + cls2.cls1_code + ")");

            foreach (string name in new[] { "We have opened", "Our first product" })
            {
                model_view view = new model_view();
                view.name = name;
                view.author = "editor";
                // Article times are text in this fixed format, which sorts in the same order as
                // the time itself.
                view.time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                view.content = "About: " + name;
                view.cls1_code = cls1.id;
                view.cls2_code = cls2.id;
                // The page file name is the title with spaces turned into hyphens: "We have
                // opened" becomes "We-have-opened.shtml".
                view.her = name.Replace(' ', '-') + ".shtml";
                BLL_view.view_insert(view);
            }

            // With PageSize 10 and the pager left on its first page, up to ten rows come back.
            AspNetPager pager = new AspNetPager();
            pager.PageSize = 10;
            // view_count counts every article in the table, so the total can exceed the two added
            // here.
            Console.WriteLine("Articles, page 1 (" + BLL_view.view_count() + " in all):");
            foreach (model_view view in BLL_view.view_list(pager, "view"))
            {
                Console.WriteLine("  " + view.id + "  " + view.name + "  " + view.time + "  by " + view.author);
            }
        }
    }
}
