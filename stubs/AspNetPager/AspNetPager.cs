// Stand-in for the ASP.NET paging control Wuqi.Webdiyer.AspNetPager, which no registry serves.
// It holds only the page state that SqlParamsHelper.Pager reads; it renders nothing.
namespace Wuqi.Webdiyer
{
    public class AspNetPager
    {
        private int _pageSize = 10;
        public int PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        /// <summary>
        /// 1-based: page 1 is the first page.
        /// </summary>
        private int _currentPageIndex = 1;
        public int CurrentPageIndex
        {
            get { return _currentPageIndex; }
            set { _currentPageIndex = value; }
        }
    }
}
