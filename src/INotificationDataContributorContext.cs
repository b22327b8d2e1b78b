/*
 * Read-only view contributors receive: notification name, the shared data, recipient ids.
 */
using System;

namespace Ralronia.Abp.Notifications;

public interface INotificationDataContributorContext
{
    string NotificationName { get; }

    NotificationData NotificationData { get; }

    Guid[] UserIds { get; }
}
