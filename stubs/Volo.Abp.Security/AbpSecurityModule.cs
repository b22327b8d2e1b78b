// Stand-in for ABP's Volo.Abp.Security, which the NuGet registry here does not serve.
using Volo.Abp.Modularity;

namespace Volo.Abp.Security;

/// <summary>
/// Lets a module depend on this assembly, so that its CurrentUser is registered by convention.
/// </summary>
public class AbpSecurityModule : AbpModule
{
}
