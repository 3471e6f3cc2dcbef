/*
 * Holds one region record: a key, a region code, a level, a parent code, and Chinese and English
 * names. All values are strings that start as null, and the properties store whatever they are
 * given without parsing or normalizing the codes.
 */
using System;

namespace PELNODEX.Model
{
	///Model:GBAD
	/// <summary>
	/// GB26768基础数据实体
	/// </summary>
	[Serializable]
	public class GBAD
	{
		///
		/// <param name="ADID">全球统一地区编码键值</param>
		#region Private Members
		private string _adid;
		///
		/// <param name="ADCode">地区编码 3211</param>
		private string _adcode;
		///
		/// <param name="ADLevel">地区等级</param>
		private string _adlevel;
		///
		/// <param name="ADParentCode">地区父级编码</param>
		private string _adparentcode;
		///
		/// <param name="ADName">地区名称 江苏省</param>
		private string _adname;
		///
		/// <param name="ADENName">地区英文名称 </param>
		private string _adenname;

		#endregion Private Members
		#region Publich Properties
		public string ADID
		{
			get {return _adid;}
			set {_adid = value;}
		}
		public string ADCode
		{
			get {return _adcode;}
			set {_adcode = value;}
		}
		public string ADLevel
		{
			get {return _adlevel;}
			set {_adlevel = value;}
		}
		/// <summary>
		/// The parent code is kept as text. This class keeps no object link to the parent region
		/// and does not check that the parent exists.
		/// </summary>
		public string ADParentCode
		{
			get {return _adparentcode;}
			set {_adparentcode = value;}
		}
		/// <summary>
		/// The names are stored as given; this class does not check for an empty or missing English
		/// name.
		/// </summary>
		public string ADName
		{
			get {return _adname;}
			set {_adname = value;}
		}
		public string ADENName
		{
			get {return _adenname;}
			set {_adenname = value;}
		}
		#endregion Publich Properties
	}
}
