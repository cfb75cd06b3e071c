// Stand-in for Abp.Authorization.AbpLoginResultType (ASP.NET Boilerplate, Module Zero): how a sign-in on the ABP server ended, as the login response carries it.
namespace Abp.Authorization
{
    public enum AbpLoginResultType : byte
    {
        Success = 1,
        InvalidUserNameOrEmailAddress,
        InvalidPassword,
        UserIsNotActive,
        InvalidTenancyName,
        TenantIsNotActive,
        UserEmailIsNotConfirmed,
        UnknownExternalLogin,
        LockedOut,
        UserPhoneNumberIsNotConfirmed
    }
}
