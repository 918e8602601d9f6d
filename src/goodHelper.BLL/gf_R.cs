using System.Data;
using goodHelper.Model;
namespace goodHelper.BLL
{
	/// <summary>
	/// gf_R
	/// </summary>
	public class gf_R
	{
		/// <summary>
		/// One DAL object per instance; calls pass straight through with no checks in this layer.
		/// </summary>
		private readonly goodHelper.DAL.gf_R dal=new goodHelper.DAL.gf_R();
		public gf_R()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(goodHelper.Model.gf_R model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(goodHelper.Model.gf_R model)
		{
			// Any result of dal.Update is not passed on to callers.
			dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long rid)
		{
			
			return dal.Delete(rid);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public goodHelper.Model.gf_R GetModel(long rid)
		{
			
			return dal.GetModel(rid);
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
            // Paging values and the filter go to the DAL unchanged.
            return dal.GetList(PageSize, PageIndex, strWhere);
        }
		
		#endregion
	}
}
