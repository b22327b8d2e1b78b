// Stand-in for ABP's Volo.Abp.Security, which the NuGet registry here does not serve.
using System;

namespace Volo.Abp.Users;

/// <summary>
/// The user of the current call, with only the members this library reads.
/// </summary>
public interface ICurrentUser
{
    bool IsAuthenticated { get; }

    Guid? Id { get; }

    string? UserName { get; }

    string? Email { get; }

    string? PhoneNumber { get; }
}
