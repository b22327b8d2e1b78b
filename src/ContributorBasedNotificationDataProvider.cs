/*
 * Builds notification data by running every injected data contributor, lowest GetOrder first, over
 * one shared context wrapping the caller's NotificationData, name and user ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;

namespace Ralronia.Abp.Notifications;

public class ContributorBasedNotificationDataProvider
    : INotificationDataProvider,
        ITransientDependency
{

    protected IEnumerable<INotificationDataContributor> Contributors { get; }

    protected IServiceProvider ServiceProvider { get; }


    public ContributorBasedNotificationDataProvider(
        IEnumerable<INotificationDataContributor> contributors,
        IServiceProvider serviceProvider)
    {
        Contributors = contributors;
        ServiceProvider = serviceProvider;
    }

    public virtual async Task<NotificationData> GetNotificationDataAsync(
        string notificationName,
        NotificationData notificationData,
        Guid[] userIds)
    {
        var context = new NotificationDataContributorContext(
            notificationName,
            notificationData,
            ServiceProvider,
            userIds
        );

        // OrderBy is stable, so equal orders keep the injected sequence's order; a contributor
        // whose CanContributeAsync returns false is skipped.
        foreach (var contributor in Contributors.OrderBy(x => x.GetOrder()))
        {
            if (await contributor.CanContributeAsync(context))
            {
                await contributor.ContributeAsync(context);
            }
        }

        // Returns the caller's instance: the context exposes it read-only, so contributors can
        // only add to it rather than replace it.
        return notificationData;
    }
}
