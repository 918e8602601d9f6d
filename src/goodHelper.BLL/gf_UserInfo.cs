/*
 * Business-layer wrapper for user records. Each public method passes its arguments unchanged to
 * the single DAL gf_UserInfo object this instance creates and returns that call's result, adding
 * no checks or logic of its own.
 */
using System.Data;
using goodHelper.Model;
namespace goodHelper.BLL
{
	/// <summary>
	/// gf_UserInfo
	/// </summary>
	public class gf_UserInfo
	{
		/// <summary>
		/// Created together with this object and reused by every method, so all calls share one DAL
		/// instance.
		/// </summary>
		private readonly goodHelper.DAL.gf_UserInfo dal=new goodHelper.DAL.gf_UserInfo();
		public gf_UserInfo()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(long userid,string userName)
		{
			return dal.Add(userid,userName);
		}

        /// <summary>
        /// 更新用户头像
        /// </summary>
        public int UpdateUserImg(string ImgUrl, long userid)
        {
            // Keeps the DAL's argument order, image URL first and then user id.
            return dal.UpdateUserImg(ImgUrl, userid);
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long userid)
		{
			
			return dal.Delete(userid);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public goodHelper.Model.gf_UserInfo GetModel(long userid)
		{
			
			return dal.GetModel(userid);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetList(int PageSize, int PageIndex, string strWhere)
        {
            return dal.GetList(PageSize, PageIndex, strWhere);
        }
		#endregion
	}
}
