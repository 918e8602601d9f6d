/*
 * Holds one record as plain data whose properties simply read and write private fields with no
 * checks. A fresh instance has 0 for numbers, null for strings, false for flags and
 * DateTime.MinValue for both dates, so a caller must set addtime and lastReTime itself. Unlike the
 * other three classes here, it carries no [Serializable] attribute.
 */
using System;

namespace goodHelper.Model
{
	/// <summary>
	/// gf_F:主题 实体类。
	/// </summary>
	public class gf_F
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public gf_F()
		{}

		#region 成员属性
		/// <summary>
		/// 字段设置与获取
		/// </summary>
		private Int64 _fid;
		public Int64 fid
		{ 
			get{ return _fid;}
			set{ _fid = value;}
		}

		private int _classid;
		/// <summary>
		/// Same int type as gf_Class.classId, which lets the two values be compared without
		/// conversion.
		/// </summary>
		public int classid
		{ 
			get{ return _classid;}
			set{ _classid = value;}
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
		public string username
		{ 
			get{ return _username;}
			set{ _username = value;}
		}

		private DateTime _addtime;
		public DateTime addtime
		{ 
			get{ return _addtime;}
			set{ _addtime = value;}
		}

		/// <summary>
		/// Only stores the count; nothing in this class increments hits or replays.
		/// </summary>
		private int _hits;
		public int hits
		{ 
			get{ return _hits;}
			set{ _hits = value;}
		}

		private int _replays;
		public int replays
		{ 
			get{ return _replays;}
			set{ _replays = value;}
		}

		/// <summary>
		/// lastReTime, lastReUser and lastReUserID are independent fields, so updating one leaves
		/// the others unchanged.
		/// </summary>
		private DateTime _lastretime;
		public DateTime lastReTime
		{ 
			get{ return _lastretime;}
			set{ _lastretime = value;}
		}

		private string _lastreuser;
		public string lastReUser
		{ 
			get{ return _lastreuser;}
			set{ _lastreuser = value;}
		}

		private Int64 _lastreuserid;
		public Int64 lastReUserID
		{ 
			get{ return _lastreuserid;}
			set{ _lastreuserid = value;}
		}

		/// <summary>
		/// isAllTop and isTop are separate flags and nothing here stops both from being true at
		/// once.
		/// </summary>
		private bool _isAllTop;
		public bool isAllTop
		{ 
			get{ return _isAllTop;}
			set{ _isAllTop = value;}
		}

		private bool _isTop;
		public bool isTop
		{ 
			get{ return _isTop;}
			set{ _isTop = value;}
		}

		private bool _isWonderful;
		public bool isWonderful
		{ 
			get{ return _isWonderful;}
			set{ _isWonderful = value;}
		}

		#endregion
	}
}
