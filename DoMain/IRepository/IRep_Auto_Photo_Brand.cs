using DoMain.Models;

namespace DoMain.IRepository
{
    /// <summary>
    /// Per-brand photo count records.
    /// </summary>
    public interface IRep_Auto_Photo_Brand
    {
        /// <summary>
        /// 添加品牌图片数量信息
        /// </summary>
        /// <param name="Photo_Brand"></param>
        /// <returns></returns>
        int Add(Auto_Photo_Brand Photo_Brand);
    }
}
