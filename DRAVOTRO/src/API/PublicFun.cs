namespace DRAVOTRO.API
{
    /// <summary>公共方法. Login holds one; no member of it is called.</summary>
    public class PublicFun
    {
    }
}
