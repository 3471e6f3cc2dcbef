using System;
using System.Collections.Generic;
using System.IO;

namespace PELNODEX.Common
{
    /// <summary>
    /// 敏感词过滤: 词表为站点的Config/BadWords.txt, 每行一词, 首次使用时读入
    /// </summary>
    public class BadWordsFilter
    {
        private static readonly BadWordsFilter instance = new BadWordsFilter();
        private readonly List<string> words = new List<string>();

        private BadWordsFilter()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "BadWords.txt");
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length > 0)
                {
                    words.Add(line.Trim());
                }
            }
        }

        public static BadWordsFilter Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 文本中是否有词表中的词, 不分大小写; null没有
        /// </summary>
        public bool HasBadWord(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            foreach (string word in words)
            {
                if (text.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
