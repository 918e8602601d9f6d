/*
 * Holds one user record as plain data. Every property stores its value unchecked, so counters may
 * hold any int and strings may be null. A new instance starts with zeros, nulls and
 * DateTime.MinValue for regDate and lastDate.
 */
using System;

namespace goodHelper.Model
{
	/// <summary>
	/// gf_UserInfo:用户表 实体类。
	/// </summary>
	[Serializable]
	public class gf_UserInfo
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public gf_UserInfo()
		{}

		#region 成员属性
		/// <summary>
		/// 字段设置与获取
		/// </summary>
		private Int64 _userid;
		/// <summary>
		/// Int64 like the userid fields of gf_F and gf_R.
		/// </summary>
		public Int64 userid
		{ 
			get{ return _userid;}
			set{ _userid = value;}
		}

		private string _userName;
		public string userName
		{ 
			get{ return _userName;}
			set{ _userName = value;}
		}

		private string _userImg;
		public string userImg
		{ 
			get{ return _userImg;}
			set{ _userImg = value;}
		}

		/// <summary>
		/// exp, integral and gold are plain ints; adding to them elsewhere can overflow past
		/// int.MaxValue, and nothing here guards against that.
		/// </summary>
		private int _exp;
		public int exp
		{ 
			get{ return _exp;}
			set{ _exp = value;}
		}

		private int _integral;
		public int integral
		{ 
			get{ return _integral;}
			set{ _integral = value;}
		}

		private int _gold;
		public int gold
		{ 
			get{ return _gold;}
			set{ _gold = value;}
		}

		/// <summary>
		/// Not kept in step with the same-named gf_Class counters.
		/// </summary>
		private int _themecount;
		public int themeCount
		{ 
			get{ return _themecount;}
			set{ _themecount = value;}
		}

		private int _replycount;
		public int replyCount
		{ 
			get{ return _replycount;}
			set{ _replycount = value;}
		}

		private DateTime _regdate;
		public DateTime regDate
		{ 
			get{ return _regdate;}
			set{ _regdate = value;}
		}

		private DateTime _lastdate;
		public DateTime lastDate
		{ 
			get{ return _lastdate;}
			set{ _lastdate = value;}
		}

		private int _usergroup;
		public int userGroup
		{ 
			get{ return _usergroup;}
			set{ _usergroup = value;}
		}

		private int _userlevel;
		public int userLevel
		{ 
			get{ return _userlevel;}
			set{ _userlevel = value;}
		}

		/// <summary>
		/// Kept as text; no format is parsed or enforced here.
		/// </summary>
		private string _userpower;
		public string userPower
		{ 
			get{ return _userpower;}
			set{ _userpower = value;}
		}

		#endregion
	}
}
