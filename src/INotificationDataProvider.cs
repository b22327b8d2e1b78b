/*
 * Contract for producing notification data for a named notification and its recipient user ids.
 */
namespace Ralronia.Abp.Notifications;
using System;
using System.Threading.Tasks;

public interface INotificationDataProvider
{
    Task<NotificationData> GetNotificationDataAsync(
        string notificationName,
        NotificationData notificationData,
        Guid[] userIds);
}
