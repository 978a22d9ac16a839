using System;

partial class JobWatchForm
{
    private sealed partial class JobItemSorter
    {
        static readonly string[] Articles = { "The ", "A ", "An " };

        /// <summary>
        /// Drop a leading English article, so "The Hobbit" sorts under H
        /// </summary>
        private static string IgnoreArticle(string title)
        {
            foreach (string article in Articles)
                if (title.StartsWith(article, StringComparison.OrdinalIgnoreCase))
                    return title.Substring(article.Length);
            return title;
        }
    }
}
