/*
 * Holds one record as plain data linked to a gf_F through fid. Each property stores its value
 * unchecked. Unset dates stay DateTime.MinValue and unset strings stay null.
 */
using System;

namespace goodHelper.Model
{
	/// <summary>
	/// gf_R:回复 实体类。
	/// </summary>
	[Serializable]
	public class gf_R
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public gf_R()
		{}

		#region 成员属性
		/// <summary>
		/// 字段设置与获取
		/// </summary>
		private Int64 _rid;
		public Int64 rid
		{ 
			get{ return _rid;}
			set{ _rid = value;}
		}

		/// <summary>
		/// Int64 like gf_F.fid, so the link needs no conversion.
		/// </summary>
		private Int64 _fid;
		public Int64 fid
		{ 
			get{ return _fid;}
			set{ _fid = value;}
		}

		private string _title;
		public string title
		{ 
			get{ return _title;}
			set{ _title = value;}
		}

		private string _contents;
		public string contents
		{ 
			get{ return _contents;}
			set{ _contents = value;}
		}

		private Int64 _userid;
		public Int64 userid
		{ 
			get{ return _userid;}
			set{ _userid = value;}
		}

		private string _username;
		public string userName
		{ 
			get{ return _username;}
			set{_username = value;}
		}

		/// <summary>
		/// Any int is accepted, including 0, negatives and duplicates across records.
		/// </summary>
		private int _ranking;
		public int ranking
		{ 
			get{ return _ranking;}
			set{ _ranking = value;}
		}

		private DateTime _addtime;
		public DateTime addtime
		{ 
			get{ return _addtime;}
			set{ _addtime = value;}
		}

		/// <summary>
		/// Kept apart from addtime and never set automatically.
		/// </summary>
		private DateTime _lastedit;
		public DateTime lastEdit
		{ 
			get{ return _lastedit;}
			set{ _lastedit = value;}
		}

		#endregion
	}
}
