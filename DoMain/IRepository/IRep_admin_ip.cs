namespace DoMain.IRepository
{
    /// <summary>
    /// 后台登录 IP 记录
    /// </summary>
    public interface IRep_admin_ip
    {
        string Sele_Admin(int pageindex);

        string Search(int pageindex, string search);
    }
}
