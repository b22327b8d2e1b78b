// Stand-in for ABP's Volo.Abp.Security, which the NuGet registry here does not serve.
using System;
using System.Security.Claims;
using System.Threading;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Users;

/// <summary>
/// Reads the current user from the claims of <see cref="Thread.CurrentPrincipal"/>.
/// </summary>
public class CurrentUser : ICurrentUser, ITransientDependency
{
    // Read on every access, as the principal flows with the async call rather than the instance.
    protected virtual ClaimsPrincipal? Principal => Thread.CurrentPrincipal as ClaimsPrincipal;

    public virtual bool IsAuthenticated => Principal?.Identity?.IsAuthenticated ?? false;

    public virtual Guid? Id =>
        Guid.TryParse(FindClaimValue(ClaimTypes.NameIdentifier), out var id) ? id : null;

    public virtual string? UserName => FindClaimValue(ClaimTypes.Name);

    public virtual string? Email => FindClaimValue(ClaimTypes.Email);

    public virtual string? PhoneNumber => FindClaimValue(ClaimTypes.MobilePhone);

    protected virtual string? FindClaimValue(string claimType)
    {
        return Principal?.FindFirst(claimType)?.Value;
    }
}
