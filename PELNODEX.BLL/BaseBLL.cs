/*
 * Base class for business classes. It gives each instance an IBatisNet mapper for transactions and
 * two helpers that build a derived JPG path from an image path.
 */
using PELNODEX.DAL;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.BLL
{
    /// <summary>
    /// 业务逻辑层基类
    /// </summary>
    public class BaseBLL
    {
        /// <summary>
        /// Each instance builds its own mapper from BaseSqlMapDao. Derived singletons use it to
        /// begin, commit and roll back transactions.
        /// </summary>
        public ISqlMapper SqlMap = new BaseSqlMapDao().Mapper;

        public BaseBLL()
        { }

        /// <summary>
        /// 获取缩略图地址,在路径的最后一个.xxx前加上_thumb
        /// </summary>
        /// <param name="imgPath">图片文件路径</param>
        /// <returns>缩略图路径</returns>
        public string GetImageThumb(string imgPath)
        {
            if (imgPath != "" && imgPath.IndexOf('.') != -1)
            {
                // Cuts at the last dot anywhere in the path, so "a/b.png" becomes "a/b_thumb.jpg".
                // The path must not be null, and a path with no dot comes back unchanged.
                imgPath = imgPath.Substring(0, imgPath.LastIndexOf('.')) + "_thumb.jpg";
            }
            return imgPath;
        }

        /// <summary>
        /// 获取预览图地址,在路径的最后一个.xxx前加上_preview
        /// </summary>
        /// <param name="imgPath">图片文件路径</param>
        /// <returns>预览图路径</returns>
        public string GetImagePreview(string imgPath)
        {
            if (imgPath != "" && imgPath.IndexOf('.') != -1)
            {
                imgPath = imgPath.Substring(0, imgPath.LastIndexOf('.')) + "_preview.jpg";
            }
            return imgPath;
        }
    }
}
