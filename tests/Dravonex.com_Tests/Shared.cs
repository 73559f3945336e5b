using System;
using Xunit;

// SqlParamsHelper keeps one connection and command in static fields for the whole process.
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
