/*
 * Returns a content string with notification data for a notification, handler type and users.
 */
using System;
using System.Threading.Tasks;

namespace Ralronia.Abp.Notifications;

public interface INotificationContentProvider
{
    Task<(string , NotificationData)> GetContentAsync(string notificationName, NotificationHandlerType handlerType, NotificationData data, Guid[] userIds);
}
