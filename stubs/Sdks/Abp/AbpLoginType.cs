// Stand-in for Abp.Zero.AbpLoginType (the ABP-based server's login kind, a field of its login response): only the type is used; its value is read from the response as a number.
namespace Abp.Zero
{
    public enum AbpLoginType
    {
    }
}
