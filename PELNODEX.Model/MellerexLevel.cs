/*
 * Pairs an integer level score with a level URL string. Unlike the other entity classes here, it
 * has no [Serializable] attribute.
 */
namespace PELNODEX.Model
{
    /// <summary>
    /// 等级+积分
    /// </summary>
    public class MellerexLevel
    {
        int levelScore;
        public int LevelScore
        {
            get { return this.levelScore; }
            set { this.levelScore = value; }
        }

        string levelUrl;
        public string LevelUrl
        {
            get { return this.levelUrl; }
            set { this.levelUrl = value; }
        }
    }
}
