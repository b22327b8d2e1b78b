/*
 * Data contributor contract: sorted by GetOrder ascending, ContributeAsync runs only when
 * CanContributeAsync returns true.
 */
namespace Ralronia.Abp.Notifications;
using System.Threading.Tasks;
public interface INotificationDataContributor
{
    int GetOrder();
    Task<bool> CanContributeAsync(INotificationDataContributorContext context);

    string[] CanProvide();

    Task ContributeAsync(INotificationDataContributorContext context);
}
