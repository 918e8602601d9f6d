/*
 * Holds one record as plain data: each public property reads and writes its own private field with
 * no validation, conversion or side effect, so any value, including negatives or null strings, is
 * stored exactly as given. A new instance starts with every int at 0, lastThemeID at 0 and every
 * string null until a caller sets them. The [Serializable] attribute lets runtime serializers copy
 * the private fields directly.
 */
using System;

namespace goodHelper.Model
{
	/// <summary>
	/// gf_Class:类别 实体类。
	/// </summary>
	[Serializable]
	public class gf_Class
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public gf_Class()
		{}

		#region 成员属性
		/// <summary>
		/// 字段设置与获取
		/// </summary>
		private int _classid;
		public int classId
		{ 
			get{ return _classid;}
			set{ _classid = value;}
		}

		private int _parentid;
		public int parentID
		{ 
			get{ return _parentid;}
			set{ _parentid = value;}
		}

		/// <summary>
		/// Stored as free text; nothing here checks its format or keeps it in step with parentID,
		/// rootID or depth, so callers must set these together.
		/// </summary>
		private string _parentstr;
		public string parentStr
		{ 
			get{ return _parentstr;}
			set{ _parentstr = value;}
		}

		private int _rootid;
		public int rootID
		{ 
			get{ return _rootid;}
			set{ _rootid = value;}
		}

		private int _orders;
		public int orders
		{ 
			get{ return _orders;}
			set{ _orders = value;}
		}

		private int _depth;
		public int depth
		{ 
			get{ return _depth;}
			set{ _depth = value;}
		}

		/// <summary>
		/// Setting child does not change any other field, and no field is updated when child
		/// changes.
		/// </summary>
		private int _child;
		public int child
		{ 
			get{ return _child;}
			set{ _child = value;}
		}

		private string _classname;
		public string className
		{ 
			get{ return _classname;}
			set{ _classname = value;}
		}

		private string _description;
		public string description
		{ 
			get{ return _description;}
			set{ _description = value;}
		}
        private string _imgurl;
        public string ImgUrl
        {
            get { return _imgurl; }
            set { _imgurl = value; }
        }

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

		/// <summary>
		/// Typed Int64 to match gf_F.fid, whereas classId and gf_F.classid are int.
		/// </summary>
		private Int64 _lastthemeid;
		public Int64 lastThemeID
		{ 
			get{ return _lastthemeid;}
			set{ _lastthemeid = value;}
		}

		/// <summary>
		/// Kept as a string even though gf_UserInfo.userid is Int64; no conversion happens here.
		/// </summary>
		private string _manageruserid;
		public string managerUserID
		{ 
			get{ return _manageruserid;}
			set{ _manageruserid = value;}
		}

		#endregion
	}
}
