using System;
using Xunit;

// The tests share one database, and some read the newest rows of a whole list, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dravonex.com_Tests
{
    static class Shared
    {
        /// <summary>
        /// A name no other test uses, so each test finds its own rows.
        /// </summary>
        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }
    }
}
