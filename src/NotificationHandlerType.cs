namespace Ralronia.Abp.Notifications;

/// <summary>
/// The kind of handler that a message template is written for.
/// </summary>
public enum NotificationHandlerType
{
}
