using goodHelper.IDAL;

namespace goodHelper.DALFactory
{
    /// <summary>
    /// 数据访问对象工厂
    /// </summary>
    public class DataOperate
    {
        /// <summary>
        /// 创建公共数据处理对象
        /// </summary>
        public static I_DBO CreateDAL_DBO()
        {
            // A new DBO is created on every call. It holds no state, since connections live per
            // thread in DBOperate.
            return new goodHelper.DAL.DBO();
        }
    }
}
