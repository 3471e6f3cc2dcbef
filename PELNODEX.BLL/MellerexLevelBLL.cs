/*
 * Reads level thresholds and score settings from an XML file in the web application and uses them
 * to map a user's score to the url of the matching level. ReadLevelConfig is the only access to
 * the file: it loads the file into the ASP.NET cache, and every other method queries that cached
 * document, so all of them need HttpContext.Current. The three score properties are recomputed on
 * each read and fall back to 0 on any error. The level list and the user lookup let exceptions
 * through. GetUserLevelByUserId combines the level list with a score from ServiceInfoBLL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELNODEX.Model;
using System.Xml;
using System.Web;
using System.Web.Caching;

namespace PELNODEX.BLL
{
    public class MellerexLevelBLL
    {
        /// <summary>
        /// Each property re-reads the config through the cache on every access, so a changed file
        /// takes effect without restarting the application.
        /// </summary>
        public int GoodRateScore { get { return GetGoodRateScore(); } }
        public int BadRateScore { get { return GetBadRateScore(); } }
        public int ForceScore { get { return GetForceScore(); } }

        #region 读取Level.config
        /// <summary>
        /// 读取AUV独立大师等级Xml配置文件
        /// </summary>
        /// <returns></returns>
        public XmlDocument ReadLevelConfig()
        {
            try
            {
                // MapPath with a leading slash resolves from the application root. Outside an HTTP
                // request, HttpContext.Current is null and this line throws.
                string fileUrl = HttpContext.Current.Server.MapPath("/Config/Level.config");
                // All callers share this one cached XmlDocument instance, so it has to be treated
                // as read-only.
                XmlDocument xmlDoc = HttpContext.Current.Cache["level"] as XmlDocument;
                if (xmlDoc == null)
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.Load(fileUrl);

                    CacheDependency cacheDependency = new CacheDependency(fileUrl);
                    // The TimeSpan is a sliding expiration, so the entry is dropped after a full
                    // day without reads. The CacheDependency drops it as soon as the file changes,
                    // and the next call reloads the file.
                    HttpContext.Current.Cache.Insert("level", xmlDoc, cacheDependency, Cache.NoAbsoluteExpiration, TimeSpan.FromDays(1));//设置缓存缓存1天后失效，关联依赖指定文件
                }

                return xmlDoc;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 读取Level.config方法

        /// <summary>
        /// 根据Level.config文件获取AUV独立大师信号列表
        /// </summary>
        /// <returns></returns>
        public List<MellerexLevel> GetMellerexLevelList()
        {
            try
            {
                List<MellerexLevel> list = new List<MellerexLevel>();
                XmlDocument xmlDoc = ReadLevelConfig();
                // The path is relative to the document, so the root element must be mellerex. Each
                // level element needs score and url attributes; a missing attribute causes a
                // NullReferenceException and a non-numeric score a FormatException, both rethrown.
                // The list keeps the file's order.
                XmlNodeList nodeList = xmlDoc.SelectNodes("mellerex/mellerexLevel/level");

                //取节点内容
                MellerexLevel level;
                foreach (XmlNode node in nodeList)
                {
                    level = new MellerexLevel();
                    level.LevelScore = Convert.ToInt32(node.Attributes["score"].Value);
                    level.LevelUrl = node.Attributes["url"].Value;
                    list.Add(level);
                }

                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the goodRate attribute of the mellerexLevel element. Any failure, such as a
        /// missing file, element or attribute, a non-numeric value or no HTTP context, is swallowed
        /// and gives 0.
        /// </summary>
        private int GetGoodRateScore()
        {
            try
            {
                XmlDocument xmlDoc = ReadLevelConfig();
                XmlNode node = xmlDoc.SelectSingleNode("mellerex/mellerexLevel");

                return Convert.ToInt32(node.Attributes["goodRate"].Value);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Same lookup as GetGoodRateScore for the badRate attribute, with the same fallback to 0.
        /// </summary>
        private int GetBadRateScore()
        {
            try
            {
                XmlDocument xmlDoc = ReadLevelConfig();
                XmlNode node = xmlDoc.SelectSingleNode("mellerex/mellerexLevel");

                return Convert.ToInt32(node.Attributes["badRate"].Value);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Same lookup for the force attribute; any error again yields 0 instead of an exception.
        /// </summary>
        private int GetForceScore()
        {
            try
            {
                XmlDocument xmlDoc = ReadLevelConfig();
                XmlNode node = xmlDoc.SelectSingleNode("mellerex/mellerexLevel");

                return Convert.ToInt32(node.Attributes["force"].Value);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        #endregion

        #region 计算用户的等级
        /// <summary>
        /// 根据UserID计算用户的等级
        /// </summary>
        /// <param name="userId"></param>
        public string GetUserLevelByUserId(string userId)
        {
            try
            {
                List<MellerexLevel> levelList = GetMellerexLevelList();

                if (levelList.Count > 0)
                {
                    int userScore = ServiceInfoBLL.Instance.GetUserScoreByUserId(userId);

                    // A negative score is matched as 0.
                    if (userScore < 0)
                    { userScore = 0; }

                    // Picks the highest threshold not above the score. Example: thresholds 0, 100
                    // and 500 with a score of 250 leave 0 and 100, and the url of the 100 level is
                    // returned. If every threshold is above the score, First throws
                    // InvalidOperationException, so the file needs a level at score 0 or lower.
                    MellerexLevel level = levelList.Where(u => userScore >= u.LevelScore).OrderByDescending(u => u.LevelScore).First();

                    return level.LevelUrl;
                }
                else
                {
                    // With no levels in the file, an empty string is returned and the user's score
                    // is never queried.
                    return "";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
