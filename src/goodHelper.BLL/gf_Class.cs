using System.Data;
using goodHelper.Model;
namespace goodHelper.BLL
{
	/// <summary>
	/// gf_Class
	/// </summary>
	public class gf_Class
	{
		/// <summary>
		/// Each instance builds its own DAL object once. Every method below forwards to it
		/// unchanged, so results and exceptions come straight from the DAL.
		/// </summary>
		private readonly goodHelper.DAL.gf_Class dal=new goodHelper.DAL.gf_Class();
		public gf_Class()
		{}
		
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(goodHelper.Model.gf_Class model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(goodHelper.Model.gf_Class model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int classId)
		{
			
			return dal.Delete(classId);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public goodHelper.Model.gf_Class GetModel(int classId)
		{
			
			return dal.GetModel(classId);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetList(string strWhere)
		{
			// strWhere reaches the DAL exactly as given; nothing is checked here.
			return dal.GetList(strWhere);
		}
		#endregion
	}
}
