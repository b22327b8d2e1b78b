/*
 * Plain settable template record with virtual members and an empty constructor that leaves every
 * property unset.
 */
using Volo.Abp;

namespace Ralronia.Abp.Notifications;

public class NotificationMessageTemplate : INotificationMessageTemplate
{
    public virtual string TemplateName { get; set; }

    public virtual string TemplateContent { get; set; }

    public virtual NotificationHandlerType HandlerType { get; set; }

    public NotificationMessageTemplate() { }
}
