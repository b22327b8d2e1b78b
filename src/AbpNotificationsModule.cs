using Volo.Abp.Modularity;
using Volo.Abp.Security;

namespace Ralronia.Abp.Notifications;

/// <summary>
/// Lets an application depend on this library, so that its contributors, provider and template
/// processor are registered by ABP's conventions.
/// </summary>
[DependsOn(typeof(AbpSecurityModule))]
public class AbpNotificationsModule : AbpModule
{
}
