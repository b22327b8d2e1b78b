/*
 * Carries the notification name, data, service provider and recipient ids handed to each data
 * contributor during one provider call.
 */
using System;

namespace Ralronia.Abp.Notifications;

public class NotificationDataContributorContext : INotificationDataContributorContext
{
    public string NotificationName { get; }

    public NotificationData NotificationData { get; }

    public Guid[] UserIds { get; }

    /// <summary>
    /// Private, and absent from the interface, so contributors cannot reach services through it.
    /// </summary>
    private IServiceProvider ServiceProvider { get; }


    public NotificationDataContributorContext(
        string notificationName,
        NotificationData notificationData,
        IServiceProvider serviceProvider,
        Guid[] userIds)
    {
        NotificationName = notificationName;
        NotificationData = notificationData;
        ServiceProvider = serviceProvider;
        UserIds = userIds;
    }
}
