/*
 * Reads the user's sign-in state with a GET and signs in with a POST. On failure, both return a
 * new empty UserSignDto rather than signalling an error.
 */
using System.Threading.Tasks;
using Assets.Code.Mine.Dto;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class UserSignService : SystemService
    {
        [Inject] public RestService RestService { get; set; }

/// <summary>
/// Returns sign-in data from the GetUserSign endpoint.
/// </summary>
public async Task<UserSignDto> GetUserGrade()
{
    var r = await RestService.Get<UserSignDto>("/services/app/UserSign/GetUserSign");
    if (!r.Success)
    {
        return new UserSignDto();
    }

    return r.Result;
}

public async Task<UserSignDto> SignIn()
{
    var r = await RestService.Post<UserSignDto>("/services/app/UserSign/SignIn");
    if (!r.Success)
    {
        return new UserSignDto();
    }

    return r.Result;
}
    }
}
