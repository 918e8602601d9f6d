using System.Data;
using goodHelper.Model;
namespace goodHelper.BLL
{
	/// <summary>
	/// gf_F
	/// </summary>
	public class gf_F
	{
		/// <summary>
		/// Same pattern as the other BLL classes: one DAL object per instance, and every call is
		/// forwarded unchanged.
		/// </summary>
		private readonly goodHelper.DAL.gf_F dal=new goodHelper.DAL.gf_F();
		public gf_F()
		{}
		#region  BasicMethod

        /// <summary>
        /// 获取id最大值
        /// </summary>
        public long GetMaxId()
        {
            // Ids in this class are long, unlike the int id used by gf_Class.
            return dal.GetMaxId();
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(goodHelper.Model.gf_F model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(goodHelper.Model.gf_F model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long fid)
		{
			
			return dal.Delete(fid);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public goodHelper.Model.gf_F GetShowModel(long fid)
		{
			
			// Calls dal.GetShowModel, not dal.GetModel; any difference between the two lives in
			// the DAL.
			return dal.GetShowModel(fid);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public goodHelper.Model.gf_F GetModel(long fid)
        {

            return dal.GetModel(fid);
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
            // PageSize and PageIndex are passed on without range checks.
            return dal.GetList(PageSize, PageIndex, strWhere);
        }
		
		#endregion
	}
}
